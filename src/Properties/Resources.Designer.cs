namespace ZalsaTia.Properties
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZalsaTia.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static System.Drawing.Bitmap _1_user_active
        {
            get
            {
                object obj = ResourceManager.GetObject("_1_user_active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _1_user_non_active
        {
            get
            {
                object obj = ResourceManager.GetObject("_1_user_non_active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _2_transfer_active
        {
            get
            {
                object obj = ResourceManager.GetObject("_2_transfer_active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _2_transfer_non_active
        {
            get
            {
                object obj = ResourceManager.GetObject("_2_transfer_non_active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _3_Download_active
        {
            get
            {
                object obj = ResourceManager.GetObject("_3_Download_active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _3_Download_non_active
        {
            get
            {
                object obj = ResourceManager.GetObject("_3_Download_non_active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _4_update_active
        {
            get
            {
                object obj = ResourceManager.GetObject("_4_update_active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _4_update_non_active
        {
            get
            {
                object obj = ResourceManager.GetObject("_4_update_non_active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _5_help_active
        {
            get
            {
                object obj = ResourceManager.GetObject("_5_help_active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _5_help_non_active
        {
            get
            {
                object obj = ResourceManager.GetObject("_5_help_non_active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Carotene_Illustrationen_07_big
        {
            get
            {
                object obj = ResourceManager.GetObject("Carotene_Illustrationen_07_big", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap csv_2
        {
            get
            {
                object obj = ResourceManager.GetObject("csv_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap excel
        {
            get
            {
                object obj = ResourceManager.GetObject("excel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap iCheck
        {
            get
            {
                object obj = ResourceManager.GetObject("iCheck", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string Lizenz___ZalsaTia_RQ_EN_V5
        {
            get
            {
                return ResourceManager.GetString("Lizenz___ZalsaTia_RQ_EN_V5", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap pdf
        {
            get
            {
                object obj = ResourceManager.GetObject("pdf", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap pdf_2
        {
            get
            {
                object obj = ResourceManager.GetObject("pdf_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap text
        {
            get
            {
                object obj = ResourceManager.GetObject("text", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap vial
        {
            get
            {
                object obj = ResourceManager.GetObject("vial", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap xls_2
        {
            get
            {
                object obj = ResourceManager.GetObject("xls_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
