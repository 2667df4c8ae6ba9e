/*
 * Declares string-taking delegate signatures for country, place and survey, and one that returns a
 * DataItem without arguments.
 */
using ZalsaTia.App.Data;

namespace ZalsaTia.App.Views.GIS
{
    public delegate void NEW_OK(string newCountry);
    public delegate DataItem EVENT_NeedLastFile();
    public delegate void EVENT_NewPlaceOk(string place);
    public delegate void EVENT_Survey_OK(string survey);
}
