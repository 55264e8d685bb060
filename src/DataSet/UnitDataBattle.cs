/*
 * Holds one unit's mutable working values: four clamped stats and a multiplier, critical and
 * defence figures, damage and recovery tallies, flags, skill and status lists, and a long run of
 * numbered Calc slots. Many getters clamp the stored value into limits from HDDataSetDef and write
 * the clamped value back, so a read also normalises the field, while setters always store the raw
 * value. The constructor calls Init, which in turn calls WkStatusClear, ClearH, ClearJ, ClearO and
 * InitPanel; ClearH2, ClearH104 and BattleDamagesInit are separate resets that Init never calls.
 * CalcQ001 and gamedata reach the global GameDatas.Instance on every read, so those members depend
 * on that singleton being populated.
 */
namespace DataSet{

    /// <summary>
    /// Marked Serializable, but every backing field here except _CheckAttackSkill carries
    /// NonSerialized, as do the public ailment, damageAtt, damageDef and panel fields. A formatter
    /// that honours these attributes therefore writes only _CheckAttackSkill. Clone exists as a
    /// method, but the class declaration names no interface.
    /// </summary>
    [System.Serializable]
    public class UnitDataBattle{

        /// <summary>
        /// The four stat fields and _encMag are protected, so a subclass can write them directly
        /// and bypass the clamping that the public getters apply.
        /// </summary>
        [System.NonSerialized]
        protected int _pow = 0;
        [System.NonSerialized]
        protected int _def = 0;
        [System.NonSerialized]
        protected int _spd = 0;
        [System.NonSerialized]
        protected int _wis = 0;
        /// <summary>
        /// _encMag starts at 1.0. WkStatusClear puts it back to 1.0 rather than 0, and no getter
        /// here clamps it.
        /// </summary>
        [System.NonSerialized]
        protected float _encMag = 1.0f;

        /// <summary>
        /// The setter stores the raw value. The getter applies Math.Max with MINCORRECTPOW first
        /// and then Math.Min with MAXCORRECTPOW, and assigns the result back to _pow. A value above
        /// the maximum reads as MAXCORRECTPOW, and that limit is what stays in the field. If the
        /// minimum ever exceeded the maximum, the maximum would win because Min runs last.
        /// </summary>
        public int pow {
            get {
                return _pow = System.Math.Min(HDDataSetDef.MAXCORRECTPOW, System.Math.Max(HDDataSetDef.MINCORRECTPOW, _pow));
            }
            set {
                _pow = value;
            }
        }
        /// <summary>
        /// Same pattern as pow, using the same MINCORRECTPOW..MAXCORRECTPOW bounds, so def shares
        /// the pow range rather than having limits of its own.
        /// </summary>
        public int def {
            get {
                return _def = System.Math.Min(HDDataSetDef.MAXCORRECTPOW, System.Math.Max(HDDataSetDef.MINCORRECTPOW, _def));
            }
            set {
                _def = value;
            }
        }
        /// <summary>
        /// Same clamp-and-store-back pattern and the same bounds as pow.
        /// </summary>
        public int spd {
            get {
                return _spd = System.Math.Min(HDDataSetDef.MAXCORRECTPOW, System.Math.Max(HDDataSetDef.MINCORRECTPOW, _spd));
            }
            set {
                _spd = value;
            }
        }
        /// <summary>
        /// Same clamp-and-store-back pattern and the same bounds as pow, completing the four stats
        /// that WkStatusClear resets together.
        /// </summary>
        public int wis {
            get {
                return _wis = System.Math.Min(HDDataSetDef.MAXCORRECTPOW, System.Math.Max(HDDataSetDef.MINCORRECTPOW, _wis));
            }
            set {
                _wis = value;
            }
        }
        /// <summary>
        /// Plain pass-through with no range check, so zero or negative multipliers are stored and
        /// returned unchanged.
        /// </summary>
        public float encMag {
            get {
                return _encMag;
            }
            set {
                _encMag = value;
            }
        }

        /// <summary>
        /// The getter creates this lazily, so a read never yields null. The setter still accepts
        /// null, and the next read then builds a fresh empty SkillsControl.
        /// </summary>
        [System.NonSerialized]
        private SkillConfig.SkillsControl _roundSkills = null;
        public SkillConfig.SkillsControl roundSkills {
            get {
                // Clone depends on this lazy creation: it calls Clone on roundSkills with no null
                // check of its own.
                if (this._roundSkills == null) {
                    this._roundSkills = new SkillConfig.SkillsControl();
                }
                return this._roundSkills;
            }
            set {
                this._roundSkills = value;
            }
        }

        /// <summary>
        /// Init seeds this with HDDataSetDef.INITSTARTCOEFF, so a newly constructed object does not
        /// start at the field's 0.
        /// </summary>
        [System.NonSerialized]
        private int _criticalExpect = 0;
        public int criticalExpect {
            get {
                return _criticalExpect;
            }
            set {
                _criticalExpect = value;
            }
        }

        /// <summary>
        /// criticalDamageUP, criticalMaxLimit and initiative are plain stores. Init never resets
        /// them, so they keep the last written value if Init is re-run on a live object.
        /// </summary>
        [System.NonSerialized]
        private int _criticalDamageUP = 0;
        public int criticalDamageUP {
            get {
                return _criticalDamageUP;
            }
            set {
                _criticalDamageUP = value;
            }
        }

        [System.NonSerialized]
        private int _criticalMaxLimit = 0;
        public int criticalMaxLimit {
            get {
                return _criticalMaxLimit;
            }
            set {
                this._criticalMaxLimit = value;
            }
        }

        [System.NonSerialized]
        private int _initiative = 0;
        public int initiative {
            get {
                return _initiative;
            }
            set {
                this._initiative = value;
            }
        }

        /// <summary>
        /// This is the only storage behind HP. Init does not reset it.
        /// </summary>
        [System.NonSerialized]
        private int _backUpHP = 0;
        public int backUpHP {
            get {
                return _backUpHP;
            }
            set {
                this._backUpHP = value;
            }
        }

        /// <summary>
        /// Read-only alias of backUpHP. Any change must be made through backUpHP.
        /// </summary>
        public int HP {
            get {
                return backUpHP;
            }
        }

        /// <summary>
        /// attDEF and defDEF are plain ints that Init zeroes explicitly.
        /// </summary>
        [System.NonSerialized]
        private int _attDEF = 0;
        public int attDEF {
            get {
                return _attDEF;
            }
            set {
                _attDEF = value;
            }
        }

        [System.NonSerialized]
        private int _defDEF = 0;
        public int defDEF {
            get {
                return _defDEF;
            }
            set {
                _defDEF = value;
            }
        }

        /// <summary>
        /// BattleDamages, DamageCount, Recoverys and Resuscitation are zeroed together by
        /// BattleDamagesInit. Init does not call that method, so these tallies survive a re-run of
        /// Init.
        /// </summary>
        [System.NonSerialized]
        private int _damages = 0;
        public int BattleDamages {
            get {
                return _damages;
            }
            set {
                _damages = value;
            }
        }

        [System.NonSerialized]
        private int _dmgCount = 0;
        public int DamageCount {
            get {
                return _dmgCount;
            }
            set {
                _dmgCount = value;
            }
        }

        [System.NonSerialized]
        private int _recoverys = 0;
        public int Recoverys {
            get {
                return _recoverys;
            }
            set {
                _recoverys = value;
            }
        }

        [System.NonSerialized]
        private int _resuscitation = 0;
        public int Resuscitation {
            get {
                return _resuscitation;
            }
            set {
                _resuscitation = value;
            }
        }

        /// <summary>
        /// Death, Ailment, friendly and cure default to false, and no reset method in this class
        /// clears them. This bool Ailment differs only by letter case from the public ailment list
        /// that Init and Clone handle.
        /// </summary>
        [System.NonSerialized]
        private bool _death = false;
        public bool Death {
            get {
                return _death;
            }
            set {
                _death = value;
            }
        }

        [System.NonSerialized]
        private bool _ailment = false;
        public bool Ailment {
            get {
                return _ailment;
            }
            set {
                _ailment = value;
            }
        }

        [System.NonSerialized]
        private bool _friendly = false;
        public bool friendly {
            get {
                return _friendly;
            }
            set {
                _friendly = value;
            }
        }

        [System.NonSerialized]
        private bool _cure = false; 
        public bool cure {
            get {
                return _cure;
            }
            set {
                _cure = value;
            }
        }

        /// <summary>
        /// This is the only backing field without a NonSerialized attribute. Init replaces it with
        /// the list HDDataSetDef.SetInitialize builds from STRCHECKATTACKSKILL.Count and false, so
        /// its contents follow that collection's count.
        /// </summary>
        private System.Collections.Generic.List<bool> _CheckAttackSkill = null;
        public System.Collections.Generic.List<bool> CheckAttackSkill {
            get {
                return _CheckAttackSkill;
            }
            set {
                _CheckAttackSkill = value;
            }
        }

        /// <summary>
        /// The field initializer gives 0, but the constructor's Init call sets -1. A fresh instance
        /// therefore reports -1.
        /// </summary>
        [System.NonSerialized]
        private int _CheckAttackPatternMode = 0;
        public int CheckAttackPatternMode {
            get {
                return this._CheckAttackPatternMode;
            }
            set {
                this._CheckAttackPatternMode = value;
            }
        }

        /// <summary>
        /// There is no lazy creation and no reset for this list. It stays null until a caller
        /// assigns one, so readers must handle null.
        /// </summary>
        [System.NonSerialized]
        private System.Collections.Generic.List<AbilityTrick> _trickAbility = null;
        public System.Collections.Generic.List<AbilityTrick> trickAbility {
            get {
                return _trickAbility;
            }
            set {
                _trickAbility = value;
            }
        }

        /// <summary>
        /// The getter stores and returns the list that HDDataSetDef.SetInitialize builds from 6 and
        /// 0 the first time it finds null. Later reads return that same instance, so in-place edits
        /// persist. Assigning null makes the next read build a new list.
        /// </summary>
        [System.NonSerialized]
        private System.Collections.Generic.List<int> _baseStatus = null;
        public System.Collections.Generic.List<int> baseStatus {
            get{
                return (this._baseStatus =((this._baseStatus == null )? HDDataSetDef.SetInitialize<int>(6, 0) : this._baseStatus));
            }
            set{
                this._baseStatus = value;
            }
        }

        /// <summary>
        /// Every construction runs Init, so roundSkills, the list fields and CheckAttackPatternMode
        /// are in their working state before any object initializer applies its assignments.
        /// </summary>
        public UnitDataBattle()
        {
            this.Init();
        }

        /// <summary>
        /// Returns a new object that has already run Init and then receives a cloned roundSkills
        /// and a fresh List copy of this object's ailment entries. Every other value, including
        /// stats, counters, flags, Calc slots and panels, comes from the new object's Init rather
        /// than from this one. The List copy constructor throws ArgumentNullException if ailment
        /// has been set to null.
        /// </summary>
        public object Clone()
        {
            // Inside the initializer, the left-hand names refer to the new object's members. The
            // right-hand ailment and roundSkills refer to this instance.
            return new UnitDataBattle()
            {
                roundSkills = (SkillConfig.SkillsControl)this.roundSkills.Clone(),
                ailment = new System.Collections.Generic.List<int>(ailment)
            };
        }

        /// <summary>
        /// Resets the four stats through their setters and sets encMag back to 1.0. Because the
        /// getters clamp, a read right afterwards returns 0 only when 0 lies within
        /// MINCORRECTPOW..MAXCORRECTPOW; otherwise it returns the nearer limit.
        /// </summary>
        public void WkStatusClear()
        {
            // In a chained assignment, each assignment's value is the right-hand 0 and not a
            // getter read. The setters run in the order wis, spd, def, pow, and no clamping
            // happens during the reset.
            this.pow = this.def = this.spd = this.wis = 0;
            this.encMag = 1.0f;
        }

        /// <summary>
        /// Clamped with the E001 limits, MINE001..MAXE001, and written back on read, the same as
        /// the E series and CalcO003_2 and CalcO004_2.
        /// </summary>
        [System.NonSerialized]
        private int _CalcC001 = 0;
        public int CalcC001 {
            get {
                return _CalcC001 = System.Math.Min(HDDataSetDef.MAXE001, System.Math.Max(HDDataSetDef.MINE001, _CalcC001));
            }
            set {
                _CalcC001 = value;
            }
        }

        /// <summary>
        /// Double counterpart of CalcC001. The int limits are widened to double before clamping, so
        /// fractional values inside the range pass through while values outside collapse to the
        /// integral limit, for example a maximum of 10 turns 12.5 into 10.0.
        /// </summary>
        [System.NonSerialized]
        private Double _CalcC001_2 = 0;
        /// <summary>
        /// The clamped double is stored back into _CalcC001_2, so the original out-of-range value
        /// is lost after the first read.
        /// </summary>
        public Double CalcC001_2 {
            get {
                return _CalcC001_2 = (Double)System.Math.Min((double)HDDataSetDef.MAXE001, System.Math.Max((double)HDDataSetDef.MINE001, (double)_CalcC001_2));
            }
            set {
                _CalcC001_2 = value;
            }
        }

        /// <summary>
        /// CalcE001 to CalcE006 each pair an int slot with a double _2 slot. All twelve clamp to
        /// MINE001..MAXE001 on read and write the result back.
        /// </summary>
        [System.NonSerialized]
        private int _CalcE001 = 0;
        public int CalcE001 {
            get {
                return _CalcE001 = System.Math.Min(HDDataSetDef.MAXE001, System.Math.Max(HDDataSetDef.MINE001, _CalcE001));
            }
            set {
                _CalcE001 = value;
            }
        }
        [System.NonSerialized]
        private Double _CalcE001_2 = 0;
        /// <summary>
        /// The double slots are compared as doubles, so fractional parts inside the range are kept,
        /// unlike the int slots.
        /// </summary>
        public Double CalcE001_2 {
            get {
                return _CalcE001_2 = (Double)System.Math.Min((double)HDDataSetDef.MAXE001, System.Math.Max((double)HDDataSetDef.MINE001, (double)_CalcE001_2));
            }
            set {
                _CalcE001_2 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcE002 = 0;
        public int CalcE002 {
            get {
                return _CalcE002 = System.Math.Min(HDDataSetDef.MAXE001, System.Math.Max(HDDataSetDef.MINE001, _CalcE002));
            }
            set {
                _CalcE002 = value;
            }
        }
        [System.NonSerialized]
        private Double _CalcE002_2 = 0;
        public Double CalcE002_2 {
            get {
                return _CalcE002_2 = (Double)System.Math.Min((double)HDDataSetDef.MAXE001, System.Math.Max((double)HDDataSetDef.MINE001, (double)_CalcE002_2));
            }
            set {
                _CalcE002_2 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcE003 = 0;
        public int CalcE003 {
            get {
                return _CalcE003 = System.Math.Min(HDDataSetDef.MAXE001, System.Math.Max(HDDataSetDef.MINE001, _CalcE003));
            }
            set {
                _CalcE003 = value;
            }
        }
        [System.NonSerialized]
        private Double _CalcE003_2 = 0;
        public Double CalcE003_2 {
            get {
                return _CalcE003_2 = (Double)System.Math.Min((double)HDDataSetDef.MAXE001, System.Math.Max((double)HDDataSetDef.MINE001, (double)_CalcE003_2));
            }
            set {
                _CalcE003_2 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcE004 = 0;
        public int CalcE004 {
            get {
                return _CalcE004 = System.Math.Min(HDDataSetDef.MAXE001, System.Math.Max(HDDataSetDef.MINE001, _CalcE004));
            }
            set {
                _CalcE004 = value;
            }
        }
        [System.NonSerialized]
        private Double _CalcE004_2 = 0;
        public Double CalcE004_2 {
            get {
                return _CalcE004_2 = (Double)System.Math.Min((double)HDDataSetDef.MAXE001, System.Math.Max((double)HDDataSetDef.MINE001, (double)_CalcE004_2));
            }
            set {
                _CalcE004_2 = value;
            }
        }
        /// <summary>
        /// Init zeroes E001 to E004 and their doubles but not E005, E006 or their doubles. Those
        /// keep their values when Init runs on a live object.
        /// </summary>
        [System.NonSerialized]
        private int _CalcE005 = 0;
        public int CalcE005 {
            get {
                return _CalcE005 = System.Math.Min(HDDataSetDef.MAXE001, System.Math.Max(HDDataSetDef.MINE001, _CalcE005));
            }
            set {
                _CalcE005 = value;
            }
        }
        [System.NonSerialized]
        private Double _CalcE005_2 = 0;
        public Double CalcE005_2 {
            get {
                return _CalcE005_2 = (Double)System.Math.Min((double)HDDataSetDef.MAXE001, System.Math.Max((double)HDDataSetDef.MINE001, (double)_CalcE005_2));
            }
            set {
                _CalcE005_2 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcE006 = 0;
        public int CalcE006 {
            get {
                return _CalcE006 = System.Math.Min(HDDataSetDef.MAXE001, System.Math.Max(HDDataSetDef.MINE001, _CalcE006));
            }
            set {
                _CalcE006 = value;
            }
        }
        [System.NonSerialized]
        private Double _CalcE006_2 = 0;
        public Double CalcE006_2 {
            get {
                return _CalcE006_2 = (Double)System.Math.Min((double)HDDataSetDef.MAXE001, System.Math.Max((double)HDDataSetDef.MINE001, (double)_CalcE006_2));
            }
            set {
                _CalcE006_2 = value;
            }
        }

        /// <summary>
        /// The F slots are plain stores with no clamping. Init zeroes F001 to F003 and F005 to
        /// F007.
        /// </summary>
        [System.NonSerialized]
        private int _CalcF001 = 0;
        public int CalcF001 {
            get {
                return _CalcF001;
            }
            set {
                _CalcF001 = value;
            }
        }

        [System.NonSerialized]
        private int _CalcF002 = 0;
        public int CalcF002 {
            get {
                return _CalcF002;
            }
            set {
                _CalcF002 = value;
            }
        }

        [System.NonSerialized]
        private int _CalcF003 = 0;
        public int CalcF003 {
            get {
                return _CalcF003;
            }
            set {
                _CalcF003 = value;
            }
        }

        /// <summary>
        /// This slot is missing from Init's reset list, so only the field initializer or a direct
        /// write sets it to 0.
        /// </summary>
        [System.NonSerialized]
        private int _CalcF004 = 0;
        public int CalcF004 {
            get {
                return _CalcF004;
            }
            set {
                _CalcF004 = value;
            }
        }

        [System.NonSerialized]
        private int _CalcF005 = 0;
        public int CalcF005 {
            get {
                return _CalcF005;
            }
            set {
                _CalcF005 = value;
            }
        }

        [System.NonSerialized]
        private int _CalcF006 = 0;
        public int CalcF006 {
            get {
                return _CalcF006;
            }
            set {
                _CalcF006 = value;
            }
        }

        [System.NonSerialized]
        private int _CalcF007 = 0;
        public int CalcF007 {
            get {
                return _CalcF007;
            }
            set {
                _CalcF007 = value;
            }
        }

        /// <summary>
        /// Plain store that Init zeroes.
        /// </summary>
        [System.NonSerialized]
        private int _CalcG006 = 0;
        public int CalcG006 {
            get {
                return _CalcG006;
            }
            set {
                _CalcG006 = value;
            }
        }

        /// <summary>
        /// Unlike the other H slots, this one clamps to a literal 0..50 and stores the result.
        /// Setting 75 reads back 50, setting -3 reads back 0, and the clamped number then stays in
        /// the field.
        /// </summary>
        [System.NonSerialized]
        private int _CalcH003 = 0;
        public int CalcH003 {
            get {
                return _CalcH003 = System.Math.Min(50, System.Math.Max(0, _CalcH003));
            }
            set {
                _CalcH003 = value;
            }
        }
        /// <summary>
        /// The remaining H0xx slots are unclamped. ClearH zeroes H003 to H013, H015 and H016.
        /// </summary>
        [System.NonSerialized]
        private int _CalcH004 = 0;
        public int CalcH004 {
            get {
                return _CalcH004;
            }
            set {
                _CalcH004 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcH005 = 0;
        public int CalcH005 {
            get {
                return _CalcH005;
            }
            set {
                _CalcH005 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcH006 = 0;
        public int CalcH006 {
            get {
                return _CalcH006;
            }
            set {
                _CalcH006 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcH007 = 0;
        public int CalcH007 {
            get {
                return _CalcH007;
            }
            set {
                _CalcH007 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcH008 = 0;
        public int CalcH008 {
            get {
                return _CalcH008;
            }
            set {
                _CalcH008 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcH009 = 0;
        public int CalcH009 {
            get {
                return _CalcH009;
            }
            set {
                _CalcH009 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcH010 = 0;
        public int CalcH010 {
            get {
                return _CalcH010;
            }
            set {
                _CalcH010 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcH011 = 0;
        public int CalcH011 {
            get {
                return _CalcH011;
            }
            set {
                _CalcH011 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcH012 = 0;
        public int CalcH012 {
            get {
                return _CalcH012;
            }
            set {
                _CalcH012 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcH013 = 0;
        public int CalcH013 {
            get {
                return _CalcH013;
            }
            set {
                _CalcH013 = value;
            }
        }
        /// <summary>
        /// CalcH014 is left out of ClearH, so only Init or a direct write resets it.
        /// </summary>
        [System.NonSerialized]
        private int _CalcH014 = 0;
        public int CalcH014 {
            get {
                return _CalcH014;
            }
            set {
                _CalcH014 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcH015 = 0;
        public int CalcH015 {
            get {
                return _CalcH015;
            }
            set {
                _CalcH015 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcH016 = 0;
        public int CalcH016 {
            get {
                return _CalcH016;
            }
            set {
                _CalcH016 = value;
            }
        }
        /// <summary>
        /// ClearH2 resets the H1xx slots except CalcH104, which has its own ClearH104. Init calls
        /// neither method, so these slots keep their values through Init on a live object.
        /// </summary>
        [System.NonSerialized]
        private int _CalcH103 = 0;
        public int CalcH103 {
            get {
                return _CalcH103;
            }
            set {
                _CalcH103 = value;
            }
        }
        /// <summary>
        /// Excluded from ClearH2, so clearing the H1xx group leaves this value in place unless
        /// ClearH104 is also called.
        /// </summary>
        [System.NonSerialized]
        private int _CalcH104 = 0;
        public int CalcH104 {
            get {
                return _CalcH104;
            }
            set {
                _CalcH104 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcH105 = 0;
        public int CalcH105 {
            get {
                return _CalcH105;
            }
            set {
                _CalcH105 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcH106 = 0;
        public int CalcH106 {
            get {
                return _CalcH106;
            }
            set {
                _CalcH106 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcH107 = 0;
        public int CalcH107 {
            get {
                return _CalcH107;
            }
            set {
                _CalcH107 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcH108 = 0;
        public int CalcH108 {
            get {
                return _CalcH108;
            }
            set {
                _CalcH108 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcH109 = 0;
        public int CalcH109 {
            get {
                return _CalcH109;
            }
            set {
                _CalcH109 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcH110 = 0;
        public int CalcH110 {
            get {
                return _CalcH110;
            }
            set {
                _CalcH110 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcH111 = 0;
        public int CalcH111 {
            get {
                return _CalcH111;
            }
            set {
                _CalcH111 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcH112 = 0;
        public int CalcH112 {
            get {
                return _CalcH112;
            }
            set {
                _CalcH112 = value;
            }
        }

        [System.NonSerialized]
        private int _CalcI005 = 0;
        public int CalcI005 {
            get {
                return _CalcI005;
            }
            set {
                _CalcI005 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcI008 = 0;
        public int CalcI008 {
            get {
                return _CalcI008;
            }
            set {
                _CalcI008 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcI009 = 0;
        public int CalcI009 {
            get {
                return _CalcI009;
            }
            set {
                _CalcI009 = value;
            }
        }
        /// <summary>
        /// Clamped to MINI010..MAXI010. After ClearJ stores 0, a read returns 0 only if that range
        /// contains 0, and the clamped value then replaces the stored 0.
        /// </summary>
        [System.NonSerialized]
        private int _CalcI010 = 0;
        public int CalcI010 {
            get {
                return _CalcI010 = System.Math.Min(HDDataSetDef.MAXI010, System.Math.Max(HDDataSetDef.MINI010, _CalcI010));
            }
            set {
                _CalcI010 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcI011 = 0;
        public int CalcI011 {
            get {
                return _CalcI011;
            }
            set {
                _CalcI011 = value;
            }
        }
        /// <summary>
        /// Clamped to MINI012..MAXI012 with write-back. Init, not ClearJ, resets it.
        /// </summary>
        [System.NonSerialized]
        private int _CalcI012 = 0;
        public int CalcI012 {
            get {
                return _CalcI012 = System.Math.Min(HDDataSetDef.MAXI012, System.Math.Max(HDDataSetDef.MINI012, _CalcI012));
            }
            set {
                _CalcI012 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcI013 = 0;
        public int CalcI013 {
            get {
                return _CalcI013;
            }
            set {
                _CalcI013 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcI014 = 0;
        public int CalcI014 {
            get {
                return _CalcI014;
            }
            set {
                _CalcI014 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcI015 = 0;
        public int CalcI015 {
            get {
                return _CalcI015;
            }
            set {
                _CalcI015 = value;
            }
        }
        /// <summary>
        /// CalcI016 and CalcI017 each clamp to their own named limits and are reset by Init.
        /// </summary>
        [System.NonSerialized]
        private int _CalcI016 = 0;
        public int CalcI016 {
            get {
                return _CalcI016 = System.Math.Min(HDDataSetDef.MAXI016, System.Math.Max(HDDataSetDef.MINI016, _CalcI016));
            }
            set {
                _CalcI016 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcI017 = 0;
        public int CalcI017 {
            get {
                return _CalcI017 = System.Math.Min(HDDataSetDef.MAXI017, System.Math.Max(HDDataSetDef.MINI017, _CalcI017));
            }
            set {
                _CalcI017 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcI018 = 0;
        public int CalcI018 {
            get {
                return _CalcI018;
            }
            set {
                _CalcI018 = value;
            }
        }

        /// <summary>
        /// In the J series, J008, J014, J015, J016 and J025 clamp to their own limits with
        /// write-back; the others are plain. ClearJ resets every int J slot and both double J
        /// slots.
        /// </summary>
        [System.NonSerialized]
        private int _CalcJ008 = 0;
        public int CalcJ008 {
            get {
                return _CalcJ008 = System.Math.Min(HDDataSetDef.MAXJ008, System.Math.Max(HDDataSetDef.MINJ008, _CalcJ008));
            }
            set {
                _CalcJ008 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcJ009 = 0;
        public int CalcJ009 {
            get {
                return _CalcJ009;
            }
            set {
                _CalcJ009 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcJ010 = 0;
        public int CalcJ010 {
            get {
                return _CalcJ010;
            }
            set {
                _CalcJ010 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcJ011 = 0;
        public int CalcJ011 {
            get {
                return _CalcJ011;
            }
            set {
                _CalcJ011 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcJ014 = 0;
        public int CalcJ014 {
            get {
                return _CalcJ014 = System.Math.Min(HDDataSetDef.MAXJ014, System.Math.Max(HDDataSetDef.MINJ014, _CalcJ014));
            }
            set {
                _CalcJ014 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcJ015 = 0;
        public int CalcJ015 {
            get {
                return _CalcJ015 = System.Math.Min(HDDataSetDef.MAXJ015, System.Math.Max(HDDataSetDef.MINJ015, _CalcJ015));
            }
            set {
                _CalcJ015 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcJ016 = 0;
        public int CalcJ016 {
            get {
                return _CalcJ016 = System.Math.Min(HDDataSetDef.MAXJ016, System.Math.Max(HDDataSetDef.MINJ016, _CalcJ016));
            }
            set {
                _CalcJ016 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcJ017 = 0;
        public int CalcJ017 {
            get {
                return _CalcJ017;
            }
            set {
                _CalcJ017 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcJ018 = 0;
        public int CalcJ018 {
            get {
                return _CalcJ018;
            }
            set {
                _CalcJ018 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcJ021 = 0;
        public int CalcJ021 {
            get {
                return _CalcJ021;
            }
            set {
                _CalcJ021 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcJ022 = 0;
        public int CalcJ022 {
            get {
                return _CalcJ022;
            }
            set {
                _CalcJ022 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcJ023 = 0;
        public int CalcJ023 {
            get {
                return _CalcJ023;
            }
            set {
                _CalcJ023 = value;
            }
        }
        /// <summary>
        /// Stored raw with no clamp. The range check is applied only when the value is read through
        /// CalcJ023024.
        /// </summary>
        [System.NonSerialized]
        private Double _CalcJ023_2 = 0;
        public Double CalcJ023_2 {
            get {
                return _CalcJ023_2;
            }
            set {
                _CalcJ023_2 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcJ024 = 0;
        public int CalcJ024 {
            get {
                return _CalcJ024;
            }
            set {
                _CalcJ024 = value;
            }
        }
        /// <summary>
        /// Plain double that ClearJ zeroes. CalcJ023024 does not read it.
        /// </summary>
        [System.NonSerialized]
        private Double _CalcJ024_2 = 0;
        public Double CalcJ024_2 {
            get {
                return _CalcJ024_2;
            }
            set {
                _CalcJ024_2 = value;
            }
        }

        /// <summary>
        /// Cache for CalcJ023024. It is overwritten on every read of that property, so a value
        /// written here directly does not last.
        /// </summary>
        [System.NonSerialized]
        private Double _CalcJ023024 = 0;
        /// <summary>
        /// Read-only. It takes the raw _CalcJ023_2 field, clamps it to MINJ023024..MAXJ023024 and
        /// stores the result in its own cache, leaving _CalcJ023_2 unchanged. For example, with a
        /// stored CalcJ023_2 above MAXJ023024, this property reads MAXJ023024 while CalcJ023_2
        /// still returns the original value.
        /// </summary>
        public Double CalcJ023024{
            get {
                return this._CalcJ023024 = (Double)System.Math.Min((double)HDDataSetDef.MAXJ023024, System.Math.Max((double)HDDataSetDef.MINJ023024, (double)this._CalcJ023_2));
            }
        }

        [System.NonSerialized]
        private int _CalcJ025 = 0;
        public int CalcJ025 {
            get {
                return _CalcJ025 = System.Math.Min(HDDataSetDef.MAXJ025, System.Math.Max(HDDataSetDef.MINJ025, _CalcJ025));
            }
            set {
                _CalcJ025 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcJ026 = 0;
        public int CalcJ026 {
            get {
                return _CalcJ026;
            }
            set {
                _CalcJ026 = value;
            }
        }

        /// <summary>
        /// The list is created lazily from HDDataSetDef.STRSPECIAL.Count and 0, and then reused.
        /// Init never replaces it, so its contents persist across Init calls once created.
        /// </summary>
        [System.NonSerialized]
        private System.Collections.Generic.List<int> _CalcK1 = null;
        public System.Collections.Generic.List<int> CalcK1 { 
            get{
                return _CalcK1 = (_CalcK1 != null) ? _CalcK1 : HDDataSetDef.SetInitialize<int>(HDDataSetDef.STRSPECIAL.Count, 0);
            }
            set{
                _CalcK1 = value;
            }
        }

        /// <summary>
        /// The L, M and N series are plain int stores. Neither Init nor any Clear method resets
        /// them, so only a direct write or a new object returns them to 0.
        /// </summary>
        [System.NonSerialized]
        private int _CalcL1 = 0;
        public int CalcL1 {
            get {
                return _CalcL1;
            }
            set {
                _CalcL1 = value;
            }
        }

        [System.NonSerialized]
        private int _CalcL031 = 0;
        public int CalcL031 {
            get {
                return _CalcL031;
            }
            set {
                _CalcL031 = value;
            }
        } 
        [System.NonSerialized]
        private int _CalcL032 = 0;
        public int CalcL032 {
            get {
                return _CalcL032;
            }
            set {
                _CalcL032 = value;
            }
        } 
        [System.NonSerialized]
        private int _CalcL033 = 0;
        public int CalcL033 {
            get {
                return _CalcL033;
            }
            set {
                _CalcL033 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcL034 = 0;
        public int CalcL034 {
            get {
                return _CalcL034;
            }
            set {
                _CalcL034 = value;
            }
        }

        /// <summary>
        /// M1, the M03x, M05x and M06x slots are unclamped and have no reset here, the same as the
        /// L series.
        /// </summary>
        [System.NonSerialized]
        private int _CalcM1 = 0;
        public int CalcM1 {
            get {
                return _CalcM1;
            }
            set {
                _CalcM1 = value;
            }
        }

        [System.NonSerialized]
        private int _CalcM031 = 0;
        public int CalcM031 {
            get {
                return _CalcM031;
            }
            set {
                _CalcM031 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcM032 = 0;
        public int CalcM032 {
            get {
                return _CalcM032;
            }
            set {
                _CalcM032 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcM033 = 0;
        public int CalcM033 {
            get {
                return _CalcM033;
            }
            set {
                _CalcM033 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcM034 = 0;
        public int CalcM034 {
            get {
                return _CalcM034;
            }
            set {
                _CalcM034 = value;
            }
        }

        [System.NonSerialized]
        private int _CalcM050 = 0;
        public int CalcM050 {
            get {
                return _CalcM050;
            }
            set {
                _CalcM050 = value;
            }
        }

        [System.NonSerialized]
        private int _CalcM051 = 0;
        public int CalcM051 {
            get {
                return _CalcM051;
            }
            set {
                _CalcM051 = value;
            }
        }

        [System.NonSerialized]
        private int _CalcM052 = 0;
        public int CalcM052 {
            get {
                return _CalcM052;
            }
            set {
                _CalcM052 = value;
            }
        }

        [System.NonSerialized]
        private int _CalcM060 = 0;
        public int CalcM060 {
            get {
                return _CalcM060;
            }
            set {
                _CalcM060 = value;
            }
        }

        [System.NonSerialized]
        private int _CalcM061 = 0;
        public int CalcM061 {
            get {
                return _CalcM061;
            }
            set {
                _CalcM061 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcM062 = 0;
        public int CalcM062 {
            get {
                return _CalcM062;
            }
            set {
                _CalcM062 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcM063 = 0;
        public int CalcM063 {
            get {
                return _CalcM063;
            }
            set {
                _CalcM063 = value;
            }
        }

        /// <summary>
        /// N1 and N031 to N034 follow the same plain, never-reset pattern.
        /// </summary>
        [System.NonSerialized]
        private int _CalcN1 = 0;
        public int CalcN1 {
            get {
                return _CalcN1;
            }
            set {
                _CalcN1 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcN031 = 0;
        public int CalcN031 {
            get {
                return _CalcN031;
            }
            set {
                _CalcN031 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcN032 = 0;
        public int CalcN032 {
            get {
                return _CalcN032;
            }
            set {
                _CalcN032 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcN033 = 0;
        public int CalcN033 {
            get {
                return _CalcN033;
            }
            set {
                _CalcN033 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcN034 = 0;
        public int CalcN034 {
            get {
                return _CalcN034;
            }
            set {
                _CalcN034 = value;
            }
        }

        /// <summary>
        /// CalcO001 and CalcO002 share the MINO001002..MAXO001002 clamp with write-back. ClearO
        /// zeroes O001 to O004.
        /// </summary>
        [System.NonSerialized]
        private int _CalcO001 = 0;
        public int CalcO001 {
            get {
                return _CalcO001 = System.Math.Min(HDDataSetDef.MAXO001002, System.Math.Max(HDDataSetDef.MINO001002, _CalcO001));
            }
            set {
                _CalcO001 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcO002 = 0;
        public int CalcO002 {
            get {
                return _CalcO002 = System.Math.Min(HDDataSetDef.MAXO001002, System.Math.Max(HDDataSetDef.MINO001002, _CalcO002));
            }
            set {
                _CalcO002 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcO003 = 0;
        public int CalcO003 {
            get {
                return _CalcO003;
            }
            set {
                _CalcO003 = value;
            }
        }
        /// <summary>
        /// This int slot is clamped with the E001 limits rather than the O limits, and CalcO004_2
        /// does the same. Neither ClearO nor Init resets them.
        /// </summary>
        [System.NonSerialized]
        private int _CalcO003_2 = 0;
        public int CalcO003_2 {
            get {
                return _CalcO003_2 = System.Math.Min(HDDataSetDef.MAXE001, System.Math.Max(HDDataSetDef.MINE001, _CalcO003_2));
            }
            set {
                _CalcO003_2 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcO004 = 0;
        public int CalcO004 {
            get {
                return _CalcO004;
            }
            set {
                _CalcO004 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcO004_2 = 0;
        public int CalcO004_2 {
            get {
                return _CalcO004_2 = System.Math.Min(HDDataSetDef.MAXE001, System.Math.Max(HDDataSetDef.MINE001, _CalcO004_2));
            }
            set {
                _CalcO004_2 = value;
            }
        }

        /// <summary>
        /// P001 and P002 are never reset in this class. P010 is zeroed by ClearJ.
        /// </summary>
        [System.NonSerialized]
        private int _CalcP001 = 0;
        public int CalcP001 {
            get {
                return _CalcP001;
            }
            set {
                _CalcP001 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcP002 = 0;
        public int CalcP002 {
            get {
                return _CalcP002;
            }
            set {
                _CalcP002 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcP010 = 0;
        public int CalcP010 {
            get {
                return _CalcP010;
            }
            set {
                _CalcP010 = value;
            }
        }

        /// <summary>
        /// The getter returns the stored value when gamedata.Day is true and the stored value plus
        /// 9 when it is false: stored 3 reads as 3 or 12. The setter stores raw, so CalcQ001 += 1
        /// with stored 3 and Day false reads 12 and writes 13, after which the next read gives 22.
        /// </summary>
        [System.NonSerialized]
        private int _CalcQ001 = 0;
        public int CalcQ001 {
            get{
                // Every read goes through gamedata, so reading this property needs
                // GameDatas.Instance and its userData to be non-null at that moment.
                return (gamedata.Day)? _CalcQ001 : (_CalcQ001 + 9);
            }
            set {
                _CalcQ001 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcQ002 = 0;
        public int CalcQ002 {
            get {
                return _CalcQ002;
            }
            set {
                _CalcQ002 = value;
            }
        }

        /// <summary>
        /// Plain store with no reset in this class.
        /// </summary>
        [System.NonSerialized]
        private int _CalcR005 = 0;
        public int CalcR005 {
            get {
                return _CalcR005;
            }
            set {
                _CalcR005 = value;
            }
        }

        /// <summary>
        /// T001 to T059 are plain int stores. No method in this class reads or resets them, so they
        /// keep their values until a caller writes them.
        /// </summary>
        [System.NonSerialized]
        private int _CalcT001 = 0;
        public int CalcT001 {
            get {
                return _CalcT001;
            }
            set {
                _CalcT001 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT002 = 0;
        public int CalcT002 {
            get {
                return _CalcT002;
            }
            set {
                _CalcT002 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT003 = 0;
        public int CalcT003 {
            get {
                return _CalcT003;
            }
            set {
                _CalcT003 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT004 = 0;
        public int CalcT004 {
            get {
                return _CalcT004;
            }
            set {
                _CalcT004 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT005 = 0;
        public int CalcT005 {
            get {
                return _CalcT005;
            }
            set {
                _CalcT005 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT006 = 0;
        public int CalcT006 {
            get {
                return _CalcT006;
            }
            set {
                _CalcT006 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT007 = 0;
        public int CalcT007 {
            get {
                return _CalcT007;
            }
            set {
                _CalcT007 = value;
            }
        }

        [System.NonSerialized]
        private int _CalcT008 = 0;
        public int CalcT008 {
            get {
                return _CalcT008;
            }
            set {
                _CalcT008 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT009 = 0;
        public int CalcT009 {
            get {
                return _CalcT009;
            }
            set {
                _CalcT009 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT010 = 0;
        public int CalcT010 {
            get {
                return _CalcT010;
            }
            set {
                _CalcT010 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT011 = 0;
        public int CalcT011 {
            get {
                return _CalcT011;
            }
            set {
                _CalcT011 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT012 = 0;
        public int CalcT012 {
            get {
                return _CalcT012;
            }
            set {
                _CalcT012 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT013 = 0;
        public int CalcT013 {
            get {
                return _CalcT013;
            }
            set {
                _CalcT013 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT014 = 0;
        public int CalcT014 {
            get {
                return _CalcT014;
            }
            set {
                _CalcT014 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT015 = 0;
        public int CalcT015 {
            get {
                return _CalcT015;
            }
            set {
                _CalcT015 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT016 = 0;
        public int CalcT016 {
            get {
                return _CalcT016;
            }
            set {
                _CalcT016 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT017 = 0;
        public int CalcT017 {
            get {
                return _CalcT017;
            }
            set {
                _CalcT017 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT018 = 0;
        public int CalcT018 {
            get {
                return _CalcT018;
            }
            set {
                _CalcT018 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT019 = 0;
        public int CalcT019 {
            get {
                return _CalcT019;
            }
            set {
                _CalcT019 = value;
            }
        }

        [System.NonSerialized]
        private int _CalcT020 = 0;
        public int CalcT020 {
            get {
                return _CalcT020;
            }
            set {
                _CalcT020 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT021 = 0;
        public int CalcT021 {
            get {
                return _CalcT021;
            }
            set {
                _CalcT021 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT022 = 0;
        public int CalcT022 {
            get {
                return _CalcT022;
            }
            set {
                _CalcT022 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT023 = 0;
        public int CalcT023 {
            get {
                return _CalcT023;
            }
            set {
                _CalcT023 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT024 = 0;
        public int CalcT024 {
            get {
                return _CalcT024;
            }
            set {
                _CalcT024 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT025 = 0;
        public int CalcT025 {
            get {
                return _CalcT025;
            }
            set {
                _CalcT025 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT026 = 0;
        public int CalcT026 {
            get {
                return _CalcT026;
            }
            set {
                _CalcT026 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT027 = 0;
        public int CalcT027 {
            get {
                return _CalcT027;
            }
            set {
                _CalcT027 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT028 = 0;
        public int CalcT028 {
            get {
                return _CalcT028;
            }
            set {
                _CalcT028 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT029 = 0;
        public int CalcT029 {
            get {
                return _CalcT029;
            }
            set {
                _CalcT029 = value;
            }
        }

        [System.NonSerialized]
        private int _CalcT030 = 0;
        public int CalcT030 {
            get {
                return _CalcT030;
            }
            set {
                _CalcT030 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT031 = 0;
        public int CalcT031 {
            get {
                return _CalcT031;
            }
            set {
                _CalcT031 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT032 = 0;
        public int CalcT032 {
            get {
                return _CalcT032;
            }
            set {
                _CalcT032 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT033 = 0;
        public int CalcT033 {
            get {
                return _CalcT033;
            }
            set {
                _CalcT033 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT034 = 0;
        public int CalcT034 {
            get {
                return _CalcT034;
            }
            set {
                _CalcT034 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT035 = 0;
        public int CalcT035 {
            get {
                return _CalcT035;
            }
            set {
                _CalcT035 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT036 = 0;
        public int CalcT036 {
            get {
                return _CalcT036;
            }
            set {
                _CalcT036 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT037 = 0;
        public int CalcT037 {
            get {
                return _CalcT037;
            }
            set {
                _CalcT037 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT038 = 0;
        public int CalcT038 {
            get {
                return _CalcT038;
            }
            set {
                _CalcT038 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT039 = 0;
        public int CalcT039 {
            get {
                return _CalcT039;
            }
            set {
                _CalcT039 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT040 = 0;
        public int CalcT040 {
            get {
                return _CalcT040;
            }
            set {
                _CalcT040 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT041 = 0;
        public int CalcT041 {
            get {
                return _CalcT041;
            }
            set {
                _CalcT041 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT042 = 0;
        public int CalcT042 {
            get {
                return _CalcT042;
            }
            set {
                _CalcT042 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT043 = 0;
        public int CalcT043 {
            get {
                return _CalcT043;
            }
            set {
                _CalcT043 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT044 = 0;
        public int CalcT044 {
            get {
                return _CalcT044;
            }
            set {
                _CalcT044 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT045 = 0;
        public int CalcT045 {
            get {
                return _CalcT045;
            }
            set {
                _CalcT045 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT046 = 0;
        public int CalcT046 {
            get {
                return _CalcT046;
            }
            set {
                _CalcT046 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT047 = 0;
        public int CalcT047 {
            get {
                return _CalcT047;
            }
            set {
                _CalcT047 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT048 = 0;
        public int CalcT048 {
            get {
                return _CalcT048;
            }
            set {
                _CalcT048 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT049 = 0;
        public int CalcT049 {
            get {
                return _CalcT049;
            }
            set {
                _CalcT049 = value;
            }
        }

        [System.NonSerialized]
        private int _CalcT050 = 0;
        public int CalcT050 {
            get {
                return _CalcT050;
            }
            set {
                _CalcT050 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT051 = 0;
        public int CalcT051 {
            get {
                return _CalcT051;
            }
            set {
                _CalcT051 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT052 = 0;
        public int CalcT052 {
            get {
                return _CalcT052;
            }
            set {
                _CalcT052 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT053 = 0;
        public int CalcT053 {
            get {
                return _CalcT053;
            }
            set {
                _CalcT053 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT054 = 0;
        public int CalcT054 {
            get {
                return _CalcT054;
            }
            set {
                _CalcT054 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT055 = 0;
        public int CalcT055 {
            get {
                return _CalcT055;
            }
            set {
                _CalcT055 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT056 = 0;
        public int CalcT056 {
            get {
                return _CalcT056;
            }
            set {
                _CalcT056 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT057 = 0;
        public int CalcT057 {
            get {
                return _CalcT057;
            }
            set {
                _CalcT057 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT058 = 0;
        public int CalcT058 {
            get {
                return _CalcT058;
            }
            set {
                _CalcT058 = value;
            }
        }
        [System.NonSerialized]
        private int _CalcT059 = 0;
        public int CalcT059 {
            get {
                return _CalcT059;
            }
            set {
                _CalcT059 = value;
            }
        }

        /// <summary>
        /// Zeroes thirteen H slots through their setters. CalcH014 and the H1xx slots are left
        /// alone. The 0 written to CalcH003 lies inside its 0..50 range, so it reads back as 0.
        /// </summary>
        public void ClearH() {
            // Chained right to left, each setter receives the literal 0 and no getter runs during
            // the clear.
            this.CalcH009 = this.CalcH008 = this.CalcH007 = this.CalcH006 = this.CalcH005 = this.CalcH004 = this.CalcH003 = this.CalcH016 = this.CalcH015 = this.CalcH013 = this.CalcH012 = this.CalcH011 = this.CalcH010 = 0;
        }

        /// <summary>
        /// Zeroes H103 and H105 to H112. H104 is excluded and is cleared only by ClearH104, so the
        /// two can be reset independently.
        /// </summary>
        public void ClearH2() {
            this.CalcH108 = this.CalcH107 = this.CalcH106 = this.CalcH105 = this.CalcH103 = this.CalcH112 = this.CalcH111 = this.CalcH110 = this.CalcH109 = 0;
        }

        public void ClearH104() {
            this.CalcH104 = 0;
        }

        /// <summary>
        /// Not cached: each access walks GameDatas.Instance.userData.gameData, so it reflects
        /// whatever the singleton holds at that moment. It throws NullReferenceException if
        /// Instance or userData is null.
        /// </summary>
        public GameData gamedata {
            get{
                return GameDatas.Instance.userData.gameData;
            }
        }

        /// <summary>
        /// Resets every J slot, the two J doubles, CalcI008 to I011, CalcI013 and CalcP010. Clamped
        /// slots such as CalcJ008 store 0 here and apply their range on the next read.
        /// </summary>
        public void ClearJ() {
            this.CalcJ026 = this.CalcJ025 = this.CalcJ024 = this.CalcJ023 = this.CalcJ022 = this.CalcJ021 = this.CalcJ018 = this.CalcJ017 = this.CalcJ016 = this.CalcJ015 = this.CalcJ014 = this.CalcJ011 = this.CalcJ010 = this.CalcJ008 = this.CalcJ009 = 0;
            // The float literal 0.0f is widened to double for both setters.
            this.CalcJ024_2 = this.CalcJ023_2 = 0.0f;
            this.CalcI013 = this.CalcI011 = this.CalcI010 = this.CalcI009 = this.CalcI008 = 0;
            this.CalcP010 = 0;
        }

        /// <summary>
        /// Covers only the four base O slots. CalcO003_2 and CalcO004_2 keep their values.
        /// </summary>
        public void ClearO() {
            this.CalcO004 = this.CalcO003 = this.CalcO002 = this.CalcO001 = 0;
        }

        /// <summary>
        /// Zeroes the four tally counters through their setters. Init does not call this, so code
        /// that reuses an object has to call it separately.
        /// </summary>
        public void BattleDamagesInit() {
            this.Resuscitation = this.Recoverys = this.DamageCount = this.BattleDamages = 0; // reset
        }

        /// <summary>
        /// Runs WkStatusClear, then replaces roundSkills and CheckAttackSkill and zeroes the named
        /// slots, then calls ClearH, ClearJ and ClearO, and finally rebuilds ailment, the damage
        /// pair and the panels. On a live object it leaves untouched criticalDamageUP,
        /// criticalMaxLimit, initiative, backUpHP, the tally counters, the four flags,
        /// trickAbility, baseStatus, CalcK1, the E005 and E006 pairs, CalcF004, the H1xx slots, the
        /// O _2 slots, and the L, M, N, P001, P002, R and T slots.
        /// </summary>
        public void Init()
        {
            this.WkStatusClear();
            // Assigns a new instance instead of relying on the lazy getter, so a SkillsControl
            // obtained earlier by a caller is no longer attached to this object.
            this.roundSkills = new SkillConfig.SkillsControl();
            // criticalExpect starts from this shared coefficient on every Init, not from 0.
            this.criticalExpect = HDDataSetDef.INITSTARTCOEFF;
            this.attDEF = 0;
            this.defDEF = 0;
            // The list is rebuilt on every Init, so earlier per-entry values in CheckAttackSkill
            // are dropped.
            this.CheckAttackSkill = HDDataSetDef.SetInitialize(HDDataSetDef.STRCHECKATTACKSKILL.Count, false);
            // Sets -1 rather than the field initializer's 0, so any code comparing this value
            // against 0 sees a difference from the start.
            this.CheckAttackPatternMode = -1;
            this.CalcC001 = 0;
            this.CalcC001_2 = 0;
            this.CalcE001 = this.CalcE002 = this.CalcE003 = this.CalcE004 = 0;
            this.CalcE001_2 = this.CalcE002_2 = this.CalcE003_2 = this.CalcE004_2 = 0;
            this.CalcF001 = this.CalcF002 = this.CalcF003 = this.CalcF005 = this.CalcF006 = this.CalcF007 = 0;
            this.CalcG006 = 0;
            // CalcH014 is reset here because ClearH skips it.
            this.CalcH014 = 0;
            this.CalcI005 = this.CalcI012 = this.CalcI014 = this.CalcI015 = this.CalcI016 = this.CalcI017 = this.CalcI018 = 0;
            this.ClearH();
            this.ClearJ();
            this.ClearO();
            // Written through the setter, so the stored CalcQ001 becomes 0 whatever gamedata.Day
            // is. Reads still add 9 while Day is false.
            this.CalcQ001 = this.CalcQ002 = 0;
            // The list comes from HDDataSetDef.SetInitialize with 11 and 0. Clone later copies its
            // entries into the new object.
            this.ailment = HDDataSetDef.SetInitialize(11, 0);
            // damageAtt and damageDef are public fields, so this is their only reset. Clone does
            // not copy them.
            this.damageAtt = this.damageDef = 0;
            // Runs last and gives the three panel lists fresh empty instances.
            this.InitPanel();
        }
        /// <summary>
        /// Public field, not a property, so it has no lazy creation. Setting it to null after Init
        /// makes Clone throw.
        /// </summary>
        [System.NonSerialized]
        public System.Collections.Generic.List<int> ailment;
        /// <summary>
        /// Public int fields that Init resets to 0. Clone leaves them at that value in the copy.
        /// </summary>
        [System.NonSerialized]
        public int damageAtt;
        [System.NonSerialized]
        public int damageDef;

        #region Panel

        /// <summary>
        /// Three string lists that InitPanel resets to empty. Clone does not copy them, so a clone
        /// starts with its own empty lists.
        /// </summary>
        [System.NonSerialized]
        public System.Collections.Generic.List<string> panelAtt;
        [System.NonSerialized]
        public System.Collections.Generic.List<string> panelDef;
        [System.NonSerialized]
        public System.Collections.Generic.List<string> panelEnv;

        /// <summary>
        /// Allocates new lists rather than clearing the old ones. References taken earlier keep the
        /// old contents and no longer track this object.
        /// </summary>
        public void InitPanel() {
            this.panelAtt = new System.Collections.Generic.List<string>();
            this.panelDef = new System.Collections.Generic.List<string>();
            this.panelEnv = new System.Collections.Generic.List<string>();
        }
        #endregion
    }
}
