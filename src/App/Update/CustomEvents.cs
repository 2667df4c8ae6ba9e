/*
 * Declares one delegate signature that passes a ZalsaTiaUpdateInformation when an update is
 * available.
 */
namespace ZalsaTia.App.Update
{
    public delegate void EVENT_update_UpdateAvailable(ZalsaTiaUpdateInformation version);
}
