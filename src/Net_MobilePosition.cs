/*
 * Message carrying three strings, an int and a float; its constructor sets OP to MobilePosition so
 * the client's dispatcher routes it correctly.
 */
using System;

[System.Serializable]
public class Net_MobilePosition : NetMsg
{
    public Net_MobilePosition()
    {
        OP = NetOP.MobilePosition;
    }
    public string Stringa1 { set; get; }
    public string Stringa2 { set; get; }
    public string Stringa3 { set; get; }
    public int Int1 { set; get; }
    public float Float1 { set; get; }

}
