namespace ZalsaTia.LanguageFiles
{
    using System.Resources;
}
