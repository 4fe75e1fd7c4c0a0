namespace SoapPanda
{
    //TF - 22.I
    public enum DisplayFormOrXml { DisplayForm = 0, DisplayXml = 1 };
}
