/// <summary>
/// 精英赛状态值
/// </summary>
public enum EmCompetitionStatus
{
    /// <summary>
    /// NONE is -2 and CONTEST_STATUS_CLOSE is 100, both outside the 1 to 11 run of stages; 0 and -1
    /// name nothing.
    /// </summary>
    NONE = -2,                                  //不在竞技时间
    CONTEST_STATUS_CLOSE = 100,                 //活动未开始
    CONTEST_STATUS_SIGNUP = 1,                  //初晋预选赛报名阶段
    CONTEST_STATUS_SIGNUP_END = 2,              //初晋预选赛报名阶段已结束， 准备开始
    CONTEST_STATUS_AUDITION_START_BATTLE = 3,   //初晋预选赛开始pk
    CONTEST_STATUS_AUDITION_END_BATTLE = 4,     //初晋预选赛每场pk后一段时间
    CONTEST_STATUS_AUDITION_ALLBATTLE_END = 5,  //初晋预选赛pk最后一场结束后至竞猜开始
    CONTEST_STATUS_AUDITION_END = 6,            //初晋预选赛竞猜阶段
    CONTEST_STATUS_BETTING_BUFF = 7,            //初晋预选赛竞猜结束阶段
    CONTEST_STATUS_ELIMINATE_START_BATTLE = 8,  //直通车开始pk
    CONTEST_STATUS_ELIMINATE_END_BATTLE = 9,    //淘汰赛阶段
    CONTEST_STATUS_ELIMINATE_END = 10,          //避免活动流程过程中出现的意外
    CONTEST_STATUS_BEGIN_SETTLEMENT = 11,       //开始结算
}
