/*
 * Holds the eleven marker strings as public fields with the defaults shown, plus a constructor
 * that copies each one from another instance, so a copy's markers can be edited without changing
 * the source object.
 */
using System;

namespace Renralio.Core.Common.TestFile
{
    /// <summary>
    /// The markers that the engines look for in a question bank. Every marker but StartAnswerChar
    /// (the first answer label) is one character that ordinary question text does not hold.
    /// </summary>
    [Serializable]
    public sealed class EditorSpecial
    {
        public string StartContentChar = "#";
        public string StartAnswerChar = "a";
        public string TrueAnswerChar = "*";
        public string AnswerFixedPosChar = "@";
        public string LongQuesContentChar = "&";
        public string SubQuesContentChar = "$";
        public string TNQuesContentChar = "^";
        public string DKQuesContentChar = "`";
        public string CDQuesContentChar = "|";
        public string TLQuesContentChar = "~";
        public string StartQuesAnswerContentChar = ">";

        /// <summary>
        /// Keeps the default markers; OptionProperties builds its TextEditorChar this way.
        /// </summary>
        public EditorSpecial()
        {
        }

        /// <summary>
        /// Copies field by field, so a null argument throws NullReferenceException, and any marker
        /// field added later must also be copied here.
        /// </summary>
        public EditorSpecial(EditorSpecial editorSpecial)
        {
            StartContentChar = editorSpecial.StartContentChar;
            StartAnswerChar = editorSpecial.StartAnswerChar;
            TrueAnswerChar = editorSpecial.TrueAnswerChar;
            AnswerFixedPosChar = editorSpecial.AnswerFixedPosChar;
            LongQuesContentChar = editorSpecial.LongQuesContentChar;
            SubQuesContentChar = editorSpecial.SubQuesContentChar;
            TNQuesContentChar = editorSpecial.TNQuesContentChar;
            DKQuesContentChar = editorSpecial.DKQuesContentChar;
            CDQuesContentChar = editorSpecial.CDQuesContentChar;
            TLQuesContentChar = editorSpecial.TLQuesContentChar;
            StartQuesAnswerContentChar = editorSpecial.StartQuesAnswerContentChar;
        }
    }
}
