/*
 * An enum with two values: DisplayForm as 0 and DisplayXml as 1.
 */
namespace SoapPanda
{
    public enum DisplayFormOrXml { DisplayForm = 0, DisplayXml = 1 };
}
