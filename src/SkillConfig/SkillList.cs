/*
 * Defines a set of skill classes. Each one derives from SkillBase and pairs fixed metadata with a
 * battle hook. setInfo fills in the identity and defaults, with power left at 0. LoadSet then
 * copies the four per-instance values (power, count, dominion, index) from another SkillBase, and
 * leaves the setInfo metadata as it is. execCalac is the battle hook: when execActive is true,
 * most skills add power to a matching Calc field on unitFrom.battle, a few set a field to 1 as a
 * flag (some on divFrom.battle), and several do nothing. Every execCalac returns null.
 */
using System.Collections.Generic;
using SkillConfig;

namespace SkillConfig
{
    /// <summary>
    /// Attack-side passive whose hook adds its power to CalcI014 on the owning unit's battle data.
    /// It is the only skill in this file whose setInfo sets count to 1 instead of MAXCOUNT. Its
    /// execCalac never reads count, so that value only matters to code that looks at the field
    /// itself.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_I014 : SkillBase
    {
        /// <summary>
        /// Resets this instance to its catalogue defaults. id, name and comment are fixed strings.
        /// power starts at 0 and holds until LoadSet copies a value in. dominion and index start at
        /// -1, and LoadSet overwrites them too. hierarchy is taken from the Hierarchy member rather
        /// than a literal.
        /// </summary>
        public override void setInfo() {
            id = "I014";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "精神攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド;
            comment = "攻撃時に目標の士気をスキル値分減少。スキル値分フォースゲージに変換する";
            count = 1;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Copies only the per-instance values from dat. The cast throws InvalidCastException when
        /// dat is not a SkillBase, and a null dat fails on the first field read. id, name, type,
        /// mode, timing, comment and hierarchy are not copied, so they keep whatever setInfo
        /// assigned.
        /// </summary>
        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        /// <summary>
        /// Returns the runtime type's namespace-qualified name, for example
        /// "SkillConfig.Skill_I014". Since it uses GetType, a subclass would report its own name.
        /// </summary>
        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// Adds rather than assigns, so several active I014 instances on one unit stack. For
        /// example, powers 5 and 3 raise CalcI014 by 8. This method never clears the total.
        /// </summary>
        public override List<string> execCalac() {
            // When execActive is false, nothing is written and the method still returns null.
            if (execActive) {
                unitFrom.battle.CalcI014 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Same pattern as I014, but the hook feeds CalcI015 and count defaults to MAXCOUNT.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_I015 : SkillBase
    {
        public override void setInfo() {
            id = "I015";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "全力攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド;
            comment = "攻撃時にダメージが増加ただし反撃も増加する";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Copies the same four fields as every LoadSet in this file. If the source's power is 0,
        /// execCalac later adds nothing.
        /// </summary>
        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// Each call while active adds power again. Two calls in the same pass with power 10
        /// therefore add 20 to CalcI015.
        /// </summary>
        public override List<string> execCalac() {
            if (execActive) {
                unitFrom.battle.CalcI015 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Passive1 skill at ラウンド timing that feeds CalcI016. Its description mentions a cap of 90, but
    /// nothing here limits power. Any cap has to come from whatever reads CalcI016.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_I016 : SkillBase
    {
        public override void setInfo() {
            id = "I016";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "反撃耐性";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド;
            comment = "攻撃時にスキル値%分の反撃ダメージを低減させる最大値は90";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// Unbounded accumulation: CalcI016 grows by power on every active call, with no clamping
        /// in this method.
        /// </summary>
        public override List<string> execCalac() {
            if (execActive) {
                unitFrom.battle.CalcI016 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Feeds CalcI017. As with its siblings, the per-instance value comes from power, which setInfo
    /// zeroes and LoadSet fills in.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_I017 : SkillBase
    {
        public override void setInfo() {
            id = "I017";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "多段攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド;
            comment = "攻撃時の威力がスキル値毎に増加。敵のﾊﾟﾘﾝｸﾞ・ｲﾍﾞｲﾄﾞ値をスキル値毎に減少";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// A negative power loaded through LoadSet would lower CalcI017, because the value is added
        /// as it stands.
        /// </summary>
        public override List<string> execCalac() {
            if (execActive) {
                unitFrom.battle.CalcI017 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Feeds CalcI018 with the same additive hook. Its description refers to effects of other
    /// skills in this file (無形体躯, 必殺耐性), but this hook only writes its own field.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_I018 : SkillBase
    {
        public override void setInfo() {
            id = "I018";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "心核穿ち";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド;
            comment = "与ダメージが性能値％上昇。無形体躯によるダメージ低下と必殺耐性効果を無視";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// Writes only CalcI018. It does not touch CalcJ025 or CalcJ021, the fields fed by 無形体躯 and
        /// 必殺耐性.
        /// </summary>
        public override List<string> execCalac() {
            if (execActive) {
                unitFrom.battle.CalcI018 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Unlike I014 to I018, type is Passive, not Passive1. execCalac does nothing, so the skill
    /// acts only through code that checks for its presence or metadata.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_I019 : SkillBase
    {
        public override void setInfo() {
            id = "I019";
            type = SkillType.Passive;
            mode = SkillMode.Skill;
            name = "軍団攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド;
            comment = "敵師団全てを攻撃し、無効系ｽｷﾙで範囲効果を無効化できない。全てのﾀﾞﾒｰｼﾞが半減する";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// No state change and no use of execActive, power or count. It always returns null.
        /// </summary>
        public override List<string> execCalac() {
            return null;
        }
    }

    /// <summary>
    /// First of a run of Passive skills at 計算時 timing, J001 to J007, whose execCalac bodies are
    /// empty. Each is defined only by its id and metadata.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_J001 : SkillBase
    {
        /// <summary>
        /// The power, count, dominion and index defaults match the other empty-hook skills, so a
        /// J001 instance differs from them only in id, name and comment.
        /// </summary>
        public override void setInfo() {
            id = "J001";
            type = SkillType.Passive;
            mode = SkillMode.Skill;
            name = "側面無効";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "敵の側面攻撃を無効化する";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// Returns null without reading execActive or writing any battle field.
        /// </summary>
        public override List<string> execCalac() {
            return null;
        }
    }

    /// <summary>
    /// Empty-hook Passive skill at 計算時 timing. Its description names 次元斬撃 as an exception, but no
    /// such check exists in this class.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_J002 : SkillBase
    {
        public override void setInfo() {
            id = "J002";
            type = SkillType.Passive;
            mode = SkillMode.Skill;
            name = "遠隔無効";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "敵の遠隔攻撃を無効化する。次元斬撃の遠隔能力は無効化できない。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Copies power even though this skill's execCalac never reads it.
        /// </summary>
        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// No battle field is written. The method always returns null.
        /// </summary>
        public override List<string> execCalac() {
            return null;
        }
    }

    /// <summary>
    /// Empty-hook Passive skill with id J003. Its description overlaps with J005's, but the two
    /// classes share no code.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_J003 : SkillBase
    {
        public override void setInfo() {
            id = "J003";
            type = SkillType.Passive;
            mode = SkillMode.Skill;
            name = "貫通無効";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "敵の貫通攻撃を無効化する。十字攻撃の貫通部分を無効化";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// Does nothing and returns null, whatever execActive is.
        /// </summary>
        public override List<string> execCalac() {
            return null;
        }
    }

    /// <summary>
    /// Empty-hook Passive skill with id J004, otherwise built the same way as J003.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_J004 : SkillBase
    {
        public override void setInfo() {
            id = "J004";
            type = SkillType.Passive;
            mode = SkillMode.Skill;
            name = "扇形無効";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "敵の扇形攻撃を無効化する。十字攻撃の扇形部分を無効化";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// No effect from this hook; it returns null.
        /// </summary>
        public override List<string> execCalac() {
            return null;
        }
    }

    /// <summary>
    /// Empty-hook Passive skill whose description covers the attack kinds also named by J003 and
    /// J004.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_J005 : SkillBase
    {
        public override void setInfo() {
            id = "J005";
            type = SkillType.Passive;
            mode = SkillMode.Skill;
            name = "十字無効";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "敵の十字・貫通・扇形攻撃を無効化する";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// Returns null without side effects.
        /// </summary>
        public override List<string> execCalac() {
            return null;
        }
    }

    /// <summary>
    /// Empty-hook Passive skill with id J006 at 計算時 timing.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_J006 : SkillBase
    {
        public override void setInfo() {
            id = "J006";
            type = SkillType.Passive;
            mode = SkillMode.Skill;
            name = "全域無効";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "敵の全域攻撃のみを無効化する";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// No battle state is touched here.
        /// </summary>
        public override List<string> execCalac() {
            return null;
        }
    }

    /// <summary>
    /// Empty-hook Passive skill whose description excludes 軍団攻撃, the name given to I019.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_J007 : SkillBase
    {
        public override void setInfo() {
            id = "J007";
            type = SkillType.Passive;
            mode = SkillMode.Skill;
            name = "範囲無効";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "軍団攻撃以外のすべての範囲攻撃を無効化する";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// Returns null. This is the last of the J001 to J007 run with empty hooks.
        /// </summary>
        public override List<string> execCalac() {
            return null;
        }
    }

    /// <summary>
    /// Back to the additive pattern: a Passive1 skill at 計算時 timing that feeds CalcJ008 from power.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_J008 : SkillBase
    {
        public override void setInfo() {
            id = "J008";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "特攻防御";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "種族特攻によるダメージ倍加を性能値％分減少させる";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// Stacking works as in the I-series: two active instances with powers 20 and 30 add 50 to
        /// CalcJ008.
        /// </summary>
        public override List<string> execCalac() {
            if (execActive) {
                unitFrom.battle.CalcJ008 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Feeds CalcJ009. The description speaks of a percentage, but this method passes power through
    /// unchanged; any percentage handling happens where CalcJ009 is read.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_J009 : SkillBase
    {
        public override void setInfo() {
            id = "J009";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "パリング";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "性能値％でクリティカル以外の攻撃を無効化";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// Only adds. A power of 0, the setInfo default, leaves CalcJ009 unchanged.
        /// </summary>
        public override List<string> execCalac() {
            if (execActive) {
                unitFrom.battle.CalcJ009 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Feeds CalcJ010 with the same additive hook as J009.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_J010 : SkillBase
    {
        public override void setInfo() {
            id = "J010";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "イベイド";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "性能値％で遠隔攻撃を完全回避する。次元斬撃も回避可能";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// With power 15 and execActive true, CalcJ010 rises by 15 on this call.
        /// </summary>
        public override List<string> execCalac() {
            if (execActive) {
                unitFrom.battle.CalcJ010 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Flag-style skill: when active it sets CalcJ011 to 1 instead of adding power. Its power value
    /// has no effect in this hook.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_J011 : SkillBase
    {
        public override void setInfo() {
            id = "J011";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "専守防衛";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "攻撃しない代わりに受けるダメージを半減させる。遠隔攻撃所持で攻撃可能";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// Assigning 1 means several J011 instances give the same result as one, and a second call
        /// changes nothing. Nothing here ever sets the flag back to 0.
        /// </summary>
        public override List<string> execCalac() {
            if (execActive) {
                unitFrom.battle.CalcJ011 = 1;
            }
            return null;
        }
    }

    /// <summary>
    /// Passive1 skill at 計算時 timing with an empty hook. Its behaviour, as described, depends on
    /// formation order, which nothing in this class reads.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_J012 : SkillBase
    {
        public override void setInfo() {
            id = "J012";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "前進防御";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "一つ前の隊列番号の味方への攻撃を肩代わりする";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// No state change; it returns null.
        /// </summary>
        public override List<string> execCalac() {
            return null;
        }
    }

    /// <summary>
    /// Empty-hook Passive1 skill. As with J012, nothing here reads formation order.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_J013 : SkillBase
    {
        public override void setInfo() {
            id = "J013";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "標的後逸";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "一つ後の隊列番号の味方へ攻撃をなすり付ける";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// Returns null without touching battle data.
        /// </summary>
        public override List<string> execCalac() {
            return null;
        }
    }

    /// <summary>
    /// Feeds CalcJ014. J015 has the same description text but writes a separate field, so the two
    /// totals stay apart.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_J014 : SkillBase
    {
        public override void setInfo() {
            id = "J014";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "堅守体躯";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "被ダメージ及び、ＨＰ回復量が減少する";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// Adds power to CalcJ014 only. It leaves CalcJ015 alone even though the descriptions
        /// match.
        /// </summary>
        public override List<string> execCalac() {
            if (execActive) {
                unitFrom.battle.CalcJ014 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Feeds CalcJ015 with the additive hook.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_J015 : SkillBase
    {
        public override void setInfo() {
            id = "J015";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "神魔体躯";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "被ダメージ及び、ＨＰ回復量が減少する";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// Powers from several active J015 instances sum into CalcJ015.
        /// </summary>
        public override List<string> execCalac() {
            if (execActive) {
                unitFrom.battle.CalcJ015 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Feeds CalcJ016 with the additive hook.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_J016 : SkillBase
    {
        public override void setInfo() {
            id = "J016";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "矮小体躯";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "被ダメージが増える代わりに、スキル性能％で回避する";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// No clamping: a large power goes straight into CalcJ016.
        /// </summary>
        public override List<string> execCalac() {
            if (execActive) {
                unitFrom.battle.CalcJ016 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Feeds CalcJ017 with the additive hook at 計算時 timing.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_J017 : SkillBase
    {
        public override void setInfo() {
            id = "J017";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "竜鱗守護";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "遠隔攻撃以外の一定値以下被ダメージを無視";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// Accumulates power into CalcJ017 on each active call.
        /// </summary>
        public override List<string> execCalac() {
            if (execActive) {
                unitFrom.battle.CalcJ017 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Passive3 skill at ラウンド継続 timing. It is the only hook in this file that checks count and the
    /// unit's DEATH state before firing.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_J018 : SkillBase
    {
        /// <summary>
        /// count starts at MAXCOUNT, so a fresh instance passes the count &gt; 0 test the first
        /// time its owner has DEATH set.
        /// </summary>
        public override void setInfo() {
            id = "J018";
            type = SkillType.Passive3;
            mode = SkillMode.Skill;
            name = "リカバリ";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド継続;
            comment = "同一戦闘中、一度だけ戦闘不能状態から復帰。復帰後のHPは性能値％で決定";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Copying count from dat also carries over whether this skill has already fired. A source
        /// with count 0 produces an instance that never fires.
        /// </summary>
        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// Fires once per instance. It needs execActive, a positive count and unitFrom.DEATH all at
        /// once. After firing, count is 0, so later calls skip the body until count is set positive
        /// again by setInfo or LoadSet. For example, with power 40, CalcJ018 rises by 40 on the
        /// first qualifying call and stays there.
        /// </summary>
        public override List<string> execCalac() {
            // With && short-circuiting, unitFrom.DEATH is read only when execActive is true and
            // count is positive.
            if (execActive && count > 0 && unitFrom.DEATH) {
                unitFrom.battle.CalcJ018 += power;
                count = 0; // 発動回数をリセットして管理
            }
            return null;
        }
    }

    /// <summary>
    /// Passive skill at 初期化 timing that writes to the division's battle data through divFrom, not
    /// to the unit's.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_J019 : SkillBase
    {
        public override void setInfo() {
            id = "J019";
            type = SkillType.Passive;
            mode = SkillMode.Skill;
            name = "兵士運搬";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.初期化;
            comment = "師団が受ける地形のマイナス効果を無効化";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// Sets a flag, so power has no effect and duplicate holders give the same value.
        /// </summary>
        public override List<string> execCalac() {
            // When execActive is true, CalcJ019 on divFrom.battle becomes 1. Nothing here clears
            // it.
            if (execActive) {
                divFrom.battle.CalcJ019 = 1;
            }
            return null;
        }
    }

    /// <summary>
    /// Passive skill at 初期化 timing that, like J019, writes a flag on divFrom.battle, here CalcJ020.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_J020 : SkillBase
    {
        public override void setInfo() {
            id = "J020";
            type = SkillType.Passive;
            mode = SkillMode.Skill;
            name = "地形無効";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.初期化;
            comment = "両軍全師団の地形効果と愚者の嘘を完全無効化";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// Assigns 1 instead of adding, so any number of active J020 instances give CalcJ020 equal
        /// to 1.
        /// </summary>
        public override List<string> execCalac() {
            if (execActive) {
                divFrom.battle.CalcJ020 = 1;
            }
            return null;
        }
    }

    /// <summary>
    /// Feeds CalcJ021 with the additive hook. I018's description refers to this skill's effect, but
    /// I018's code does not read CalcJ021.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_J021 : SkillBase
    {
        public override void setInfo() {
            id = "J021";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "必殺耐性";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "相手のクリティカル確率をスキル性能値分減少する";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// With power 10 on two active instances, CalcJ021 rises by 20.
        /// </summary>
        public override List<string> execCalac() {
            if (execActive) {
                unitFrom.battle.CalcJ021 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Feeds CalcJ022 with the additive hook.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_J022 : SkillBase
    {
        public override void setInfo() {
            id = "J022";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "致命耐性";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "相手の致命必殺の値を性能値分減少。相手のｸﾘﾃｨｶﾙﾀﾞﾒｰｼﾞを性能値分減少";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// Adds power to CalcJ022 whenever execActive is true.
        /// </summary>
        public override List<string> execCalac() {
            if (execActive) {
                unitFrom.battle.CalcJ022 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Feeds CalcJ023. J024 has the same description but writes CalcJ024, so the two totals are
    /// kept separately.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_J023 : SkillBase
    {
        public override void setInfo() {
            id = "J023";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "自爆障壁";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "自爆ダメージをスキル性能％軽減する";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// Writes only CalcJ023, never CalcJ024.
        /// </summary>
        public override List<string> execCalac() {
            if (execActive) {
                unitFrom.battle.CalcJ023 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Feeds CalcJ024 with the additive hook, mirroring J023.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_J024 : SkillBase
    {
        public override void setInfo() {
            id = "J024";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "自爆結界";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "自爆ダメージをスキル性能％軽減する";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// Powers from active J024 instances sum into CalcJ024.
        /// </summary>
        public override List<string> execCalac() {
            if (execActive) {
                unitFrom.battle.CalcJ024 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Feeds CalcJ025. The description mentions a 50 limit and a rule for two holders, but this
    /// method applies neither.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_J025 : SkillBase
    {
        public override void setInfo() {
            id = "J025";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "無形体躯";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "攻撃ダメージを性能値％軽減し、CR率を低下させる。最大50％。所持者同士は無効";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// Adds power unchanged; no limit is applied here.
        /// </summary>
        public override List<string> execCalac() {
            if (execActive) {
                unitFrom.battle.CalcJ025 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Flag-style skill, like J011: when active it sets CalcJ026 to 1 on the unit's battle data,
    /// whatever power is.
    /// </summary>
    [SkillClassSetup]
    [System.Serializable]
    public class Skill_J026 : SkillBase
    {
        public override void setInfo() {
            id = "J026";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "思考停止";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "すべての士気値の増減がなくなり、値が固定化される。挑発行為と魅了攻撃を無効化";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat) {
            SkillBase temp = (SkillBase)dat;
            this.power = temp.power;
            this.count = temp.count;
            this.dominion = temp.dominion;
            this.index = temp.index;
        }

        public override string GetTypeName() {
            return this.GetType().FullName;
        }

        /// <summary>
        /// The flag is only ever set, never cleared, by this hook. Repeated or duplicate
        /// activations leave CalcJ026 at 1.
        /// </summary>
        public override List<string> execCalac() {
            if (execActive) {
                unitFrom.battle.CalcJ026 = 1;
            }
            return null;
        }
    }
}
