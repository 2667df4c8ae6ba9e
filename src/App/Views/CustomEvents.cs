/*
 * Declares a parameterless delegate signature for cancelling a download.
 */
namespace ZalsaTia.App.Views
{
    public delegate void EVENT_DV_CancelDownloading();
}
