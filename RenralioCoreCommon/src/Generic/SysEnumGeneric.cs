/*
 * Declares the shared enums for skins, user levels, test files, questions, text tables, fonts,
 * profiles and build kinds, each member given an explicit number. Because the numbers are
 * explicit, reordering members leaves them unchanged, but editing a number changes what an integer
 * cast to that enum maps to. Several enums start at 1, so for them default(T), or a zero cast to
 * the type, gives a value with no named member.
 */
using System;

namespace Renralio.Core.Common.Generic
{
    public enum SkinStyleEnum
    {
        Classic = 0,
        Natural_green = 1,
        Office2007 = 2,
        Natural_blue = 3,
        Baby_redDark = 4,
        Natural_redlight = 5,
        FireFox = 6,
        Kid = 7,
        Office2010 = 8
    }
    /// <summary>
    /// L_CouldNotLogin is 0, so an unset UserLevelEnum field reads as that member.
    /// </summary>
    public enum UserLevelEnum
    {
        L_CouldNotLogin = 0,
        L_Administrator = 1,
        L_User = 2
    }
    public enum TestFileTypeEnum
    {
        Origin = 0,
        Clone = 1
    }

    /// <summary>
    /// Edit is 0 while New is 1 and None is 2, so default(TesFileStatus) is Edit, not None.
    /// </summary>
    public enum TesFileStatus
    {
        Edit = 0,
        New = 1,
        None = 2
    }

    public enum TestFileOpenLevelEnum
    {
        TurnOff = 0,
        FullControl = 1,
        ReadOnly = 2
    }
    public enum IDEMode
    {
        ALL_RIGHT_RESERVED = 0,
        DEMO_VERSION = 1
    }
    /// <summary>
    /// Starts at 1, so (GradeMethodEnum)0 compiles but matches no member, and Enum.IsDefined
    /// returns false for it.
    /// </summary>
    public enum GradeMethodEnum
    {
        MethodOnePerZero = 1,
        MethodInc = 2,
        MethodDec = 3
    }

    /// <summary>
    /// Codes run from 0 to 6 with no gaps; the trailing comma after the last member is allowed and
    /// changes nothing.
    /// </summary>
    public enum ErrorCodeGenTestSchemeEnum
    {
        SinhTestSchemeThanhCong = 0,
        LoiKhongTQBMhayDuCauHoi = 1,
        LoiKhongLayDuocCauHoi = 2,
        LoiKhongGanDuocTestScheme = 3,
        LoiKhongGanDuocSoCauLTBT = 4,
        LoiKhongGanDuocSoCauKhoDe = 5,
        LoiCoCCMIDKhongCoCauNao = 6,
    }
    public enum CASETABLE
    {
        UPPERCASE = 0,
        LOWERCASE = 1,
        NORMAL = 2
    }
    [Serializable]
    public enum TABLECODE
    {
        /// <summary>
        /// TCVN3 is 1, so default(TABLECODE) is 0, which is neither a named member nor NotKnown
        /// (12).
        /// </summary>
        TCVN3 = 1,
        VNI_Windows = 2,
        VIQR = 3,
        VietWareF = 4,
        VietWareX = 5,
        NCR_Decimal = 6,
        NOSIGN = 7,
        UTF_8 = 8,
        CP1258 = 9,
        UniCode = 10,
        UniCodeToHop = 11,
        NotKnown = 12
    }

    public enum DefineFonts
    {
        UserDatabaseFonts = 0,
        UserTestFileFonts = 1,
        SystemFonts = 2
    }

    public enum TypePrintAnswerCharEnum
    {
        UCaseChar = 0,
        NumberChar = 1,
        LCaseChar = 2,
    }

    public enum TestFileCreatingTypeEnum
    {
        CreateNewWithPercent = 0,
        CreateNewWithScheme = 1,
        CreateFromTSTPercent = 2,
        CreateFromTSTScheme = 3
    }
    public enum ItemPrintType
    {
        Default = 0,
        Sort_AND_Sub = 1,

    }

    public enum ProfileState
    {
        PROFILE_REGISTRY = 0,
        PROFILE_INI = 1,
        PROFILE_XML = 2,
        PROFILE_CONFIG = 3
    }

    /// <summary>
    /// Enum.Parse is case-sensitive by default, so the lowercase isLeaf must be written exactly as
    /// spelled, while IsRoot and IsBranch are capitalised.
    /// </summary>
    public enum StatusNode
    {
        IsRoot = 0,
        IsBranch = 1,
        isLeaf = 2
    }
    public enum TSTTypeEnum
    {
        Default10 = 0,
        TestScheme20 = 1
    }
    public enum ClassificationOfQuestionEnum
    {
        Ngan = 1,
        Dai = 2,
    }

    public enum TestFileClassificationEnum
    {
        CL_TuLuanHoanToan = 0,
        CL_XenKeTracNghiem = 1,
        CL_TracNghiemHoanToan = 2
    }
    /// <summary>
    /// Values 1 to 3; a zero or any value above 3 is not a named member.
    /// </summary>
    public enum DifficultyEnum
    {
        EASY = 1,
        MEDIUM = 2,
        DIFFICULT = 3
    }

    public enum StoreTypeEnum
    {
        PLANETEXT_STORETYPE = 1,
        RTF_STORETYPE = 2,
        FILE_STORETYPE = 3
    }

    public enum QuestionContentTypeEnum
    {
        TracNghiem = 1,
        TuLuan = 2,
        DienKhuyet = 3,
        CapDoi = 4
    }

    public enum TypeOfQuestionEnum
    {
        Ngan_TracNghiem_PADocLap = 0,
        Ngan_TracNghiem_PACungNoiDung = 1,
        Ngan_TuLuan_PATuongMinh = 2,
        Ngan_TuLuan_PAKhongTuongMinh = 3,
        Dai_TracNghiem = 4,
        Dai_TuLuan = 5,
        Phu_TracNghiem_PADocLap = 6,
        Phu_TracNghiem_PACungNoiDung = 7,
        Phu_TuLuan_PATuongMinh = 8,
        Phu_TuLuan_PAKhongTuongMinh = 9,
        UnknowType = 10
    }

    public enum QuestionCategoryContentTypeEnum
    {
        None = 0,
        True = 1,
        BestTrue = 2,
        False = 3,
        TrueFalse = 4,
        Complex = 5
    }
    /// <summary>
    /// SUB_QUESTION is 0 even though it is listed third, so an uninitialised field of this type
    /// reads as SUB_QUESTION, not UNKNOWN.
    /// </summary>
    public enum QuestionType
    {
        SHORT_QUESTION = 1,
        LONG_QUESTION = 2,
        SUB_QUESTION = 0,
        UNKNOWN = 3

    }

    public enum QuestionQTypeEnum
    {
        LyThuyet = 1,
        BaiTap = 2,
    }

    /// <summary>
    /// UnknowVersion is 0, so default(VersionTestEnum) is UnknowVersion; the named versions run
    /// from 1 to 5.
    /// </summary>
    [Serializable]
    public enum VersionTestEnum
    {
        UnknowVersion = 0,
        Version10 = 1,
        Version20 = 2,
        Version30 = 3,
        Version40 = 4,
        Version50 = 5
    }

    public enum QuestionContenEnum
    {
        CONTENT_ANSWER_MCTYPE = 1,
        CONTENT_MCTYPE = 2
    }
    public enum ProjectBuild
    {
        /// <summary>
        /// The values after iMixTest are single bits (1, 2, 4, 8, 16, 32), but the enum has no
        /// [Flags] attribute. ToString on an OR of two of them, such as 0x006, therefore prints 6
        /// rather than member names.
        /// </summary>
        iMixTest = 0x000,
        iMixTest_DEMO = 0x001,
        QBM_Cat = 0x002,
        iTester_Pro = 0x004,
        iTester = 0x008,
        iTQMaker = 0x010,
        iTestMixer = 0x020
    }


    /// <summary>
    /// TuDongNhanBietKieuChia is 0, so it is also the default value of this enum.
    /// </summary>
    public enum KieuChiaEnum
    {
        TuDongNhanBietKieuChia = 0,
        ChiaDeuDiemCauHoi = 1,
        ChiaTheoTiLeDiemCacCauHoi = 2
    }
}
