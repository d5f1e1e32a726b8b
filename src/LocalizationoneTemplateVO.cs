/*
 * Has the same three fields as LocalizationTemplateVO but is a separate type, unrelated by
 * inheritance.
 */
using System;
using UnityEngine;

[Serializable]
public class LocalizationoneTemplateVO
{
    public int key;
    public string value;
    public string remarks;
}
