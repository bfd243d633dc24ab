/*
 * Holds one question record as a flat, mutable set of values. Each public property reads or writes
 * its own private field with no checks, so any mix of values, nulls included, can be stored. Only
 * the field initializers run. They give Timer 5, A_param 1, B_param 0.5, C_param 0 and every
 * FixApos slot true, and all other members start at their type's default. The class is marked
 * [Serializable], so formatters that rely on that attribute copy the private fields rather than
 * going through the properties.
 */
using System;

namespace Renralio.Core.Common.DbModal
{
    /// <summary>
    /// For field-based formatters, [Serializable] makes the private field names part of the
    /// serialized form, so renaming, removing or retyping a field changes what such data holds and
    /// what older data can be read back into.
    /// </summary>
    [Serializable]
    public sealed class TempQuestionTable
    {
        /// <summary>
        /// Not nullable, so an ID that was never set reads as 0 rather than null; CCMID and SkillID
        /// below can be null.
        /// </summary>
        private int _qID;
        private string _qName;
        /// <summary>
        /// Nullable shorts like this one start as null, which lets a reader tell a value that was
        /// never set apart from one set to 0.
        /// </summary>
        private short? _complexity;
        private short? _nSubtask;
        private short? _contentType;
        private string _content;
        private short? _mCType;
        private short? _aType;
        private short? _nAnswer;
        /// <summary>
        /// Avalue1 to Avalue9 are nine separate fields, not an array, so code that walks them must
        /// name each one. Nothing in this class ties how many are filled to NAnswer or
        /// ChoiceNumber.
        /// </summary>
        private string _avalue1;
        private string _avalue2;
        private string _avalue3;
        private string _avalue4;
        private string _avalue5;
        private string _avalue6;
        private string _avalue7;
        private string _avalue8;
        private string _avalue9;
        /// <summary>
        /// Plain bools, so every Acorrect slot starts false and none of them can hold a third,
        /// unset state.
        /// </summary>
        private bool _acorrect1;
        private bool _acorrect2;
        private bool _acorrect3;
        private bool _acorrect4;
        private bool _acorrect5;
        private bool _acorrect6;
        private bool _acorrect7;
        private bool _acorrect8;
        private bool _acorrect9;
        /// <summary>
        /// Nullable like the other short codes; no member restricts it to particular values.
        /// </summary>
        private short? _storeType;
        private short? _mCAnswer;
        private short? _choiceNumber;
        private string _correctPos;
        /// <summary>
        /// Non-nullable bool, so it starts false.
        /// </summary>
        private bool _isGraph;
        private string _contentPath;
        private string _contentFileName;
        private string _imagePath;
        private string _imageFileName;
        private short? _questionType;
        private int? _cCMID;
        private int? _skillID;
        /// <summary>
        /// Starts at 5 instead of null, so a record built without touching Timer still reports 5.
        /// </summary>
        private decimal? _timer = 5;
        /// <summary>
        /// This is a float rather than a decimal like the parameters below, and it is not nullable,
        /// so it starts at 0 and can never read as null.
        /// </summary>
        private float _dmax;
        private short? _dLevel;
        private short? _gLevel;
        private short? _diLevel;
        /// <summary>
        /// A_param, B_param and C_param start at 1, 0.5 and 0, not null. A caller that wants no
        /// value has to assign null explicitly.
        /// </summary>
        private decimal? _a_param = 1;
        /// <summary>
        /// The cast turns the double 0.5 into exactly 0.5m, because 0.5 is exactly representable in
        /// binary.
        /// </summary>
        private decimal? _b_param = (decimal) 0.5;
        private decimal? _c_param = 0;
        private short? _iRTmodel;
        private string _answer;
        private string _hint1;
        private string _hint2;
        private string _solution;
        private string _markAllocation;
        /// <summary>
        /// FixApos1 to FixApos9 start true, the opposite of the Acorrect slots. A new record
        /// therefore has every FixApos flag set until a caller clears it.
        /// </summary>
        private bool _fixApos1 = true;
        private bool _fixApos2 = true;
        private bool _fixApos3 = true;
        private bool _fixApos4 = true;
        private bool _fixApos5 = true;
        private bool _fixApos6 = true;
        private bool _fixApos7 = true;
        private bool _fixApos8 = true;
        private bool _fixApos9 = true;
        /// <summary>
        /// A short rather than a bool, so values other than 0 and 1 can be stored; it starts at 0.
        /// </summary>
        private short _isMedia;
        private string _mediaFileName;
        /// <summary>
        /// Starts false, unlike the FixApos slots above.
        /// </summary>
        private bool _fixSubQuestion;

        /// <summary>
        /// Pvalue1 to Pvalue9 follow the same nine-slot layout as Avalue1 to Avalue9 and start
        /// null.
        /// </summary>
        private string _pvalue1;
        private string _pvalue2;
        private string _pvalue3;
        private string _pvalue4;
        private string _pvalue5;
        private string _pvalue6;
        private string _pvalue7;
        private string _pvalue8;
        private string _pvalue9;
        /// <summary>
        /// Starts false, as FixSubQuestion does.
        /// </summary>
        private bool _fixPairValue;

        /// <summary>
        /// The body is empty because all starting values come from the field initializers, which
        /// run before this constructor. new TempQuestionTable() therefore already carries Timer 5,
        /// the A/B/C parameter values and true FixApos flags.
        /// </summary>
        public TempQuestionTable()
        {
        }

        /// <summary>
        /// Like every property here, the setter stores the value exactly as given, with no range,
        /// sign or null check.
        /// </summary>
        public int QID
        {
            get { return _qID; }
            set { _qID = value; }
        }

        public string QName
        {
            get { return _qName; }
            set { _qName = value; }
        }

        public short? Complexity
        {
            get { return _complexity; }
            set { _complexity = value; }
        }

        public short? NSubtask
        {
            get { return _nSubtask; }
            set { _nSubtask = value; }
        }

        public short? ContentType
        {
            get { return _contentType; }
            set { _contentType = value; }
        }

        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }

        public short? MCType
        {
            get { return _mCType; }
            set { _mCType = value; }
        }

        public short? AType
        {
            get { return _aType; }
            set { _aType = value; }
        }

        public short? NAnswer
        {
            get { return _nAnswer; }
            set { _nAnswer = value; }
        }

        /// <summary>
        /// Returns whatever was last assigned, including null or an empty string; no slot is
        /// trimmed or normalised.
        /// </summary>
        public string Avalue1
        {
            get { return _avalue1; }
            set { _avalue1 = value; }
        }

        public string Avalue2
        {
            get { return _avalue2; }
            set { _avalue2 = value; }
        }

        public string Avalue3
        {
            get { return _avalue3; }
            set { _avalue3 = value; }
        }

        public string Avalue4
        {
            get { return _avalue4; }
            set { _avalue4 = value; }
        }

        public string Avalue5
        {
            get { return _avalue5; }
            set { _avalue5 = value; }
        }

        public string Avalue6
        {
            get { return _avalue6; }
            set { _avalue6 = value; }
        }

        public string Avalue7
        {
            get { return _avalue7; }
            set { _avalue7 = value; }
        }

        public string Avalue8
        {
            get { return _avalue8; }
            set { _avalue8 = value; }
        }

        public string Avalue9
        {
            get { return _avalue9; }
            set { _avalue9 = value; }
        }

        /// <summary>
        /// Each Acorrect flag is independent of the others, so several or none can be true at once.
        /// </summary>
        public bool Acorrect1
        {
            get { return _acorrect1; }
            set { _acorrect1 = value; }
        }

        public bool Acorrect2
        {
            get { return _acorrect2; }
            set { _acorrect2 = value; }
        }

        public bool Acorrect3
        {
            get { return _acorrect3; }
            set { _acorrect3 = value; }
        }

        public bool Acorrect4
        {
            get { return _acorrect4; }
            set { _acorrect4 = value; }
        }

        public bool Acorrect5
        {
            get { return _acorrect5; }
            set { _acorrect5 = value; }
        }

        public bool Acorrect6
        {
            get { return _acorrect6; }
            set { _acorrect6 = value; }
        }

        public bool Acorrect7
        {
            get { return _acorrect7; }
            set { _acorrect7 = value; }
        }

        public bool Acorrect8
        {
            get { return _acorrect8; }
            set { _acorrect8 = value; }
        }

        public bool Acorrect9
        {
            get { return _acorrect9; }
            set { _acorrect9 = value; }
        }

        /// <summary>
        /// Accepts any short or null, with no link to StoreTypeEnum enforced in this class.
        /// </summary>
        public short? StoreType
        {
            get { return _storeType; }
            set { _storeType = value; }
        }

        public short? MCAnswer
        {
            get { return _mCAnswer; }
            set { _mCAnswer = value; }
        }

        public short? ChoiceNumber
        {
            get { return _choiceNumber; }
            set { _choiceNumber = value; }
        }

        /// <summary>
        /// A free-form string; this class does not parse it or check it against the Acorrect flags.
        /// </summary>
        public string CorrectPos
        {
            get { return _correctPos; }
            set { _correctPos = value; }
        }

        public bool IsGraph
        {
            get { return _isGraph; }
            set { _isGraph = value; }
        }

        public string ContentPath
        {
            get { return _contentPath; }
            set { _contentPath = value; }
        }

        public string ContentFileName
        {
            get { return _contentFileName; }
            set { _contentFileName = value; }
        }

        public string ImagePath
        {
            get { return _imagePath; }
            set { _imagePath = value; }
        }

        public string ImageFileName
        {
            get { return _imageFileName; }
            set { _imageFileName = value; }
        }

        public short? QuestionType
        {
            get { return _questionType; }
            set { _questionType = value; }
        }

        /// <summary>
        /// Nullable int, so an unassigned CCMID reads as null and its HasValue is false.
        /// </summary>
        public int? CCMID
        {
            get { return _cCMID; }
            set { _cCMID = value; }
        }

        public int? SkillID
        {
            get { return _skillID; }
            set { _skillID = value; }
        }

        /// <summary>
        /// Returns the field as stored. Once a caller sets null it stays null, because the initial
        /// 5 comes only from the field initializer.
        /// </summary>
        public decimal? Timer
        {
            get { return _timer; }
            set { _timer = value; }
        }

        /// <summary>
        /// Since the backing float is not nullable, reading Dmax on a fresh record gives 0.
        /// </summary>
        public float Dmax
        {
            get { return _dmax; }
            set { _dmax = value; }
        }

        public short? DLevel
        {
            get { return _dLevel; }
            set { _dLevel = value; }
        }

        public short? GLevel
        {
            get { return _gLevel; }
            set { _gLevel = value; }
        }

        public short? DiLevel
        {
            get { return _diLevel; }
            set { _diLevel = value; }
        }

        /// <summary>
        /// Setting A_param, B_param or C_param to null replaces the initial 1, 0.5 or 0; no
        /// property recomputes one from another.
        /// </summary>
        public decimal? A_param
        {
            get { return _a_param; }
            set { _a_param = value; }
        }

        public decimal? B_param
        {
            get { return _b_param; }
            set { _b_param = value; }
        }


        public decimal? C_param
        {
            get { return _c_param; }
            set { _c_param = value; }
        }

        public short? IRTmodel
        {
            get { return _iRTmodel; }
            set { _iRTmodel = value; }
        }

        public string Answer
        {
            get { return _answer; }
            set { _answer = value; }
        }

        public string Hint1
        {
            get { return _hint1; }
            set { _hint1 = value; }
        }

        public string Hint2
        {
            get { return _hint2; }
            set { _hint2 = value; }
        }

        public string Solution
        {
            get { return _solution; }
            set { _solution = value; }
        }

        public string MarkAllocation
        {
            get { return _markAllocation; }
            set { _markAllocation = value; }
        }

        /// <summary>
        /// Writing false here affects only slot 1; the other eight FixApos flags keep their own
        /// values.
        /// </summary>
        public bool FixApos1
        {
            get { return _fixApos1; }
            set { _fixApos1 = value; }
        }

        public bool FixApos2
        {
            get { return _fixApos2; }
            set { _fixApos2 = value; }
        }

        public bool FixApos3
        {
            get { return _fixApos3; }
            set { _fixApos3 = value; }
        }

        public bool FixApos4
        {
            get { return _fixApos4; }
            set { _fixApos4 = value; }
        }

        public bool FixApos5
        {
            get { return _fixApos5; }
            set { _fixApos5 = value; }
        }

        public bool FixApos6
        {
            get { return _fixApos6; }
            set { _fixApos6 = value; }
        }

        public bool FixApos7
        {
            get { return _fixApos7; }
            set { _fixApos7 = value; }
        }

        public bool FixApos8
        {
            get { return _fixApos8; }
            set { _fixApos8 = value; }
        }

        public bool FixApos9
        {
            get { return _fixApos9; }
            set { _fixApos9 = value; }
        }

        /// <summary>
        /// Any short is accepted, so code that reads it as a flag must decide how to treat values
        /// other than 0 and 1.
        /// </summary>
        public short IsMedia
        {
            get { return _isMedia; }
            set { _isMedia = value; }
        }

        public string MediaFileName
        {
            get { return _mediaFileName; }
            set { _mediaFileName = value; }
        }

        public bool FixSubQuestion
        {
            get { return _fixSubQuestion; }
            set { _fixSubQuestion = value; }
        }
        /// <summary>
        /// An auto-property with no field declared above it. It starts at 0 and takes any byte from
        /// 0 to 255.
        /// </summary>
        public byte CategoryAnswer { get; set; }


        /// <summary>
        /// Starts null, like every Pvalue slot, until a caller assigns it.
        /// </summary>
        public string Pvalue1
        {
            get { return _pvalue1; }
            set { _pvalue1 = value; }
        }

        public string Pvalue2
        {
            get { return _pvalue2; }
            set { _pvalue2 = value; }
        }

        public string Pvalue3
        {
            get { return _pvalue3; }
            set { _pvalue3 = value; }
        }

        public string Pvalue4
        {
            get { return _pvalue4; }
            set { _pvalue4 = value; }
        }

        public string Pvalue5
        {
            get { return _pvalue5; }
            set { _pvalue5 = value; }
        }

        public string Pvalue6
        {
            get { return _pvalue6; }
            set { _pvalue6 = value; }
        }

        public string Pvalue7
        {
            get { return _pvalue7; }
            set { _pvalue7 = value; }
        }

        public string Pvalue8
        {
            get { return _pvalue8; }
            set { _pvalue8 = value; }
        }

        public string Pvalue9
        {
            get { return _pvalue9; }
            set { _pvalue9 = value; }
        }

        /// <summary>
        /// Independent of FixSubQuestion and the FixApos flags; setting one does not change the
        /// others.
        /// </summary>
        public bool FixPairValue
        {
            get { return _fixPairValue; }
            set { _fixPairValue = value; }
        }
    }
}
