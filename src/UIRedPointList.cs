/*
 * Hides its red-dot image on Awake and holds an inspector-editable list of event keys.
 */
using FengBao_StaticData;
using System;
using UnityEngine;
using System.Collections.Generic;

public class UIRedPointList : MonoBehaviour {

    public GameObject redPointImage;
    public List<String> eventKeys =new List<string>();


    void Awake()
    {
        redPointImage.SetActive(false);
    }



}
