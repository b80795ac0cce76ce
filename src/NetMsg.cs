using System;
using UnityEngine;

[System.Serializable]
public abstract class NetMsg
{
    public NetMsg()
    {
        OP = 0;
    }
    public byte OP { set; get; }
}
