/*
 * An enum of five value kinds, numbered 0 (String) to 4 (Xml).
 */
using System;

namespace SoapPanda
{
    public enum ValueType { String = 0, Int = 1, Decimal = 2, Double = 3, Xml = 4}
}
