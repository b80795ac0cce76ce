/*
 * Abstract serializable base for messages; OP selects the handler on receipt.
 */
using System;
using UnityEngine;

[System.Serializable]
public abstract class NetMsg
{
    public NetMsg()
    {
        OP = NetOP.None;
    }
    public byte OP { set; get; }
}
