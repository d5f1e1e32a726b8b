/*
 * One speech bubble tied to a wave, with its open event and time, and its speaker, position and
 * text ID stored as strings.
 */
using System;
using System.Runtime.CompilerServices;

namespace FengBao_StaticData
{
    [Serializable]
    public class BubbleDialogueTemplateVO
    {
        public int id;
        public int wave;
        public int openEvent;
        public int openTime;
        public string speaker;
        public string showPos;
        public string textID;

        public BubbleDialogueTemplateVO()
        {
        }
    }
}
