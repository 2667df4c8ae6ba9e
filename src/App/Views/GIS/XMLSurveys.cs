namespace ZalsaTia.App.Views.GIS
{
    /// <summary>
    /// Survey list of the server (ServerController.getSurvey); nothing reads a member yet.
    /// </summary>
    public class XMLSurveys
    {
    }
}
