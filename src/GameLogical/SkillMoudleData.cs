/*
 * Holds one skill row. Its three list fields are filled by csvReader after construction from
 * '#'-separated columns, while the scalar fields come from parseData.
 */
using System.Collections.Generic;
using AppUtility;

/**
 **技能moudle数据结构
 **/
namespace GameLogical
{
    public class SkillMoudleData : BassStruct
    {
        public SkillMoudleData(Dictionary<string, object> dic)
        {
            // The lists are created before parsing, so they are never null even when dic is null,
            // and csvReader can Add to them right away.
            effectID = new List<int>();
            buffer = new List<int>();
            buffRate = new List<int>();
            if (null != dic)
            {
                parseData(dic);
            }
        }

        //ID
        public int id;
        //等级
        public int level;
        public string name;
        public int imageID;
        //fx特效
        public List<int> effectID;
        public string describe;
        //唤怒值
        public int strength;
        //等级限制
        public int limitLevel;
        //使用对象限制
        //选择 0 自己 1 队友
        public int useObject;
        //攻击范围
        public int range;
        //技能冷却倒计时
        public int coolDown;
        //是否增加愤怒值
        public int angerHero;
        //是否有子弹
        public int isBullet;
        //触发条件类型
        public int activateType;
        //五行属性
        public int element;
        //地理环境
        public int environment;
        //主动技能触发条件
        public int activateLimitType;
        public int activateLimitVaule;
        //buffer列表
        public List<int> buffer;
        //buff几率列表
        public List<int> buffRate;
        //技能类型: 0 被动 1 主动
        public int skillType;
        //战力
        public int fightPoint;
    }
}
