/*
 * Describes one animation clip by ID and name, with its total length and three key-frame values
 * stored as plain ints.
 */
using System;
using System.Runtime.CompilerServices;
using FengBao_StaticData;

namespace FengBao_StaticData
{
    [Serializable]
    public class AnimationTemplateVO
    {
        public int clipID;
        public string clipName;
        public int totalLen;
        public int keyFrame1;
        public int keyFrame2;
        public int keyFrame3;

        public AnimationTemplateVO()
        {
        }
    }
}
