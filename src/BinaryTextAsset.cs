/*
 * Plain holder pairing a name with raw bytes; it has no behavior.
 */
using UnityEngine;

public class BinaryTextAsset{
    public string name;
    public byte[] text;
}
