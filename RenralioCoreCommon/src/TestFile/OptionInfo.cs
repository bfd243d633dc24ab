/*
 * Holds the settings of one test: header, description and footer texts, school and teacher names,
 * grading, duration, passwords, logging, print flags, and nine fixed slots of component position,
 * name and notes. The parameterless constructor builds defaults and reads the school name from the
 * session in MainContexts.Info, so that context must be set up before any instance is created. The
 * copy constructor copies each field and TestName from another instance one by one, so any new
 * field must be added there as well, or copies will get its default value.
 */
using Renralio.Core.Common;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Renralio.Core.Common.TestFile
{
    /// <summary>
    /// [Serializable] lets the public fields and the TestName backing field go through .NET binary
    /// serialization together.
    /// </summary>
    [Serializable]
    public sealed class OptionInfo
    {
        public string HeaderText;

        public string Description;

        public string FooterText;

        public string SchoolName;

        public string TeacherName;

        public int GradeMax;

        public bool isEqualGrading;

        public int Duration;

        public bool isNonBreak;

        public byte GradeMethod;

        public bool isEnablePassword;

        /// <summary>
        /// The default constructor leaves both password fields null, and the copy constructor
        /// copies them as they are.
        /// </summary>
        public string XpassWord;

        public string WPassword;

        public bool isEnableLog;

        public string LogFileName;

        public bool isGradePrint;

        public bool isNotesPrint;

        public bool isHeaderPrint;

        public bool isFooterPrint;

        public bool isSystemPrint;

        public bool isSchoolNamePrint;

        public bool isTeacherPrint;

        public byte TestFormPrint;

        /// <summary>
        /// The default constructor sets this to 1 and fills only the first of the nine component
        /// slots.
        /// </summary>
        public int Comp_Number;

        public int ComPos1;

        public string Comp_Name1;

        public string Comp_Notes1;

        public int ComPos2;

        public string Comp_Name2;

        public string Comp_Notes2;

        public int ComPos3;

        public string Comp_Name3;

        public string Comp_Notes3;

        public int ComPos4;

        public string Comp_Name4;

        public string Comp_Notes4;

        public int ComPos5;

        public string Comp_Name5;

        public string Comp_Notes5;

        public int ComPos6;

        public string Comp_Name6;

        public string Comp_Notes6;

        public int ComPos7;

        public string Comp_Name7;

        public string Comp_Notes7;

        public int ComPos8;

        public string Comp_Name8;

        public string Comp_Notes8;

        public int ComPos9;

        public string Comp_Name9;

        public string Comp_Notes9;

        public OptionInfo()
        {
            // In enterprise mode the trimmed session school name goes into SchoolName and
            // TeacherName is cleared; otherwise the same value goes into TeacherName and
            // SchoolName is empty. A null school name becomes an empty string in both cases, but a
            // null Info, G_Session or SchoolInfo throws NullReferenceException.
            if ( MainContexts.Info.IamQbmEnterprise )
            {
                SchoolName = MainContexts.Info.G_Session.SchoolInfo.SchoolName == null ? string.Empty : MainContexts.Info.G_Session.SchoolInfo.SchoolName.Trim();
                TeacherName = string.Empty;
            }
            else
            {
                SchoolName = string.Empty;
                TeacherName = MainContexts.Info.G_Session.SchoolInfo.SchoolName == null ? string.Empty : MainContexts.Info.G_Session.SchoolInfo.SchoolName.Trim();
            }

            // Fields not assigned here keep their type defaults: null for HeaderText, Description,
            // FooterText and both passwords, false for isEnablePassword and the print flags not
            // set below, and 0 or null for component slots 2 to 9.
            ComPos1 = 0;
            Comp_Name1 = "76VSTNh!w@LD9#qm";
            Comp_Notes1 = "dVs!F''a8VqKdY#thC";
            Duration = 45;
            isEqualGrading = true;
            isGradePrint = true;
            TestName = "ZsW@dASxNPdvWUOH";
            isNonBreak = true;
            isSchoolNamePrint = true;
            TestFormPrint = 0;
            GradeMethod = 1;
            GradeMax = 10;
            isEnableLog = true;
            LogFileName = "lzmVx9IfY@ktGUn-";
            Comp_Number = 1;
            ComPos1 = 1;
        }

        /// <summary>
        /// A null optionInfo throws NullReferenceException on the first read. String fields end up
        /// pointing to the same strings as the source, and because strings are immutable, later
        /// changes to either instance do not affect the other.
        /// </summary>
        public OptionInfo(OptionInfo optionInfo)
        {
            HeaderText = optionInfo.HeaderText;
            TestName = optionInfo.TestName;
            Description = optionInfo.Description;
            FooterText = optionInfo.FooterText;
            SchoolName = optionInfo.SchoolName;
            TeacherName = optionInfo.TeacherName;
            GradeMax = optionInfo.GradeMax;
            isEqualGrading = optionInfo.isEqualGrading;
            Duration = optionInfo.Duration;
            isNonBreak = optionInfo.isNonBreak;
            GradeMethod = optionInfo.GradeMethod;
            isEnablePassword = optionInfo.isEnablePassword;
            XpassWord = optionInfo.XpassWord;
            WPassword = optionInfo.WPassword;
            isEnableLog = optionInfo.isEnableLog;
            LogFileName = optionInfo.LogFileName;
            isGradePrint = optionInfo.isGradePrint;
            isNotesPrint = optionInfo.isNotesPrint;
            isHeaderPrint = optionInfo.isHeaderPrint;
            isFooterPrint = optionInfo.isFooterPrint;
            isSystemPrint = optionInfo.isSystemPrint;
            isSchoolNamePrint = optionInfo.isSchoolNamePrint;
            isTeacherPrint = optionInfo.isTeacherPrint;
            TestFormPrint = optionInfo.TestFormPrint;
            Comp_Number = optionInfo.Comp_Number;
            ComPos1 = optionInfo.ComPos1;
            Comp_Name1 = optionInfo.Comp_Name1;
            Comp_Notes1 = optionInfo.Comp_Notes1;
            ComPos2 = optionInfo.ComPos2;
            Comp_Name2 = optionInfo.Comp_Name2;
            Comp_Notes2 = optionInfo.Comp_Notes2;
            ComPos3 = optionInfo.ComPos3;
            Comp_Name3 = optionInfo.Comp_Name3;
            Comp_Notes3 = optionInfo.Comp_Notes3;
            ComPos4 = optionInfo.ComPos4;
            Comp_Name4 = optionInfo.Comp_Name4;
            Comp_Notes4 = optionInfo.Comp_Notes4;
            ComPos5 = optionInfo.ComPos5;
            Comp_Name5 = optionInfo.Comp_Name5;
            Comp_Notes5 = optionInfo.Comp_Notes5;
            ComPos6 = optionInfo.ComPos6;
            Comp_Name6 = optionInfo.Comp_Name6;
            Comp_Notes6 = optionInfo.Comp_Notes6;
            ComPos7 = optionInfo.ComPos7;
            Comp_Name7 = optionInfo.Comp_Name7;
            Comp_Notes7 = optionInfo.Comp_Notes7;
            ComPos8 = optionInfo.ComPos8;
            Comp_Name8 = optionInfo.Comp_Name8;
            Comp_Notes8 = optionInfo.Comp_Notes8;
            ComPos9 = optionInfo.ComPos9;
            Comp_Name9 = optionInfo.Comp_Name9;
            Comp_Notes9 = optionInfo.Comp_Notes9;
        }

        /// <summary>
        /// Unlike the other members, this is an auto-property. Both constructors set it, and the
        /// parameterless one gives it a fixed default.
        /// </summary>
        public string TestName { get; set; }
    }
}
