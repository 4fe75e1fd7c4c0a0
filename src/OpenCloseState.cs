/*
 * An enum with two values: Open as 0 and Close as 1.
 */
namespace SoapPanda
{
    public enum OpenCloseState { Open = 0, Close = 1 };
}
