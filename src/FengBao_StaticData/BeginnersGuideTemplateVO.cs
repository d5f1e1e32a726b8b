/*
 * Describes one beginner-guide step, grouped by groupID and numbered by stepID. It has an open
 * event and a finish event, each carrying two arguments, plus display, pause, stop and continue
 * settings. Flags such as isForced and isPause are ints, not bools.
 */
using System;
using System.Runtime.CompilerServices;
using FengBao_StaticData;

namespace FengBao_StaticData
{
    [Serializable]
    public class BeginnersGuideTemplateVO
    {
        public int ID;
        public int groupID;
        public int stepID;
        public int isForced;
        public int openEvent;
        public int openArgument;
        public int openArgument2;
        public int finishEvent;
        public int finishArgument;
        public int finishArgument2;
        public int presentation;
        public int tipDialogID;
        public int isPause;
        public int stopGuideID;
        public int goOnID;
        public int flySign;
        public int functionID;
        public int autoFocus;
        public int tipText;

        public BeginnersGuideTemplateVO()
        {
        }
    }
}
