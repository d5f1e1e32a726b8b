/*
 * Holds jobID, jobName and nameID, plus seventeen int fields from demise to replacetime, with no
 * behavior attached.
 */
using System;
using UnityEngine;

[Serializable]
public class JobTemplateVO
{
    public int jobID;
    public string jobName;
    public string nameID;
    public int demise;
    public int replace;
    public int declaration;
    public int expel;
    public int exit;
    public int notice;
    public int setup;
    public int changeName;
    public int agree;
    public int refuse;
    public int updateName;
    public int chooseCopy;
    public int changeHero;
    public int appoint;
    public int demotion;
    public int dissolution;
    public int replacetime;
}
