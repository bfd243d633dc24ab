/*
 * Converts Vietnamese text between legacy character encodings by table lookup, and guesses which
 * encoding a string uses. A 135-row, 13-column string table holds each charset's form of a
 * character in that charset's own column, with row 0 storing the column number; every constructor
 * call builds it in full. The int value of a TABLECODE is used directly as a column index. The
 * static Convert creates a fresh instance and passes the text to ConvertFontCheck. When the source
 * casts to -1, ConvertFontCheck first asks CharmapDetect for a column, then slides a window along
 * the text, finds each window in the source column and emits the same row from the destination
 * column. The static helpers only translate between charset names, TABLECODE values and column
 * numbers and need no table.
 */
using System;

namespace Renralio.Core.Common.Generic
{
	/// <summary>
	/// Sealed and marked with ClassInterfaceType.AutoDual, so COM clients get a dual interface
	/// generated from its public members. Instances hold the lookup table and the CharCase setting.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public sealed class FontConvert
	{
		/// <summary>
		/// Row shift used by the second block of each table initializer: a cell written as [n +
		/// OFFSET, column] lands one row below [n, column]. Changing it moves all those cells and,
		/// in the VietWare X table, also changes one character value computed from it.
		/// </summary>
		private const int OFFSET=1;
		/// <summary>
		/// Column numbers into m_arrCharmapCharset, one per charset. GetCharsetNum,
		/// GetCharset(TABLECODE) and GetCharset(int) translate to and from them, and
		/// ConvertFontCheck and CharmapDetect index the table with them. Values 1 to 12 fit the 13
		/// columns allocated in loadChuanBanDau; column 0 carries only its header cell.
		/// </summary>
		private const int OFFSET_TCVN3=1;
		private const int OFFSET_VNI_Windows=2;
		private const int OFFSET_VIQR=3;
		private const int OFFSET_VietWareF=4;
		private const int OFFSET_VietWareX=5;
		private const int OFFSET_NCR_Decimal=6;
		private const int OFFSET_NOSIGN=7;
		private const int OFFSET_UTF_8=8;
		private const int OFFSET_CP1258=9;
		private const int OFFSET_Unigram=10;
		private const int OFFSET_UniCodeToHop=11;
		/// <summary>
		/// Highest column number. GetCharset(int) has no case for it, so its default maps 12 to
		/// NotKnown.
		/// </summary>
		private const int OFFSET_NotKnow=12;


		/// <summary>
		/// Lookup table indexed [row, column]. Row 0 of each column holds that column's number as
		/// text; rows 1 to 134 hold one character form each, and cells a charset never fills stay
		/// null. A value is converted by finding its row in the source column and reading the same
		/// row, or the row 67 away when case folding, in the destination column, so rows must line
		/// up across columns.
		/// </summary>
		private System.String[,] m_arrCharmapCharset;
		/// <summary>
		/// Case folding applied by ConvertFontCheck. It starts as NORMAL, and the static Convert
		/// builds its own instance, so that path always converts with NORMAL; only callers holding
		/// an instance can change it.
		/// </summary>
		private CASETABLE _CharCase=CASETABLE.NORMAL;

		/// <summary>
		/// Builds the whole table on every construction. No table is shared between instances, so
		/// each static Convert call pays for a full rebuild.
		/// </summary>
		public FontConvert()
		{
			loadChuanBanDau();
		}

		/// <summary>
		/// Read only by ConvertFontCheck, both for choosing which row to emit and for the case of
		/// characters copied through unchanged. It has no effect on CharmapDetect.
		/// </summary>
		public CASETABLE CharCase
		{
			get
			{
				return _CharCase;
			}
			set
			{
				_CharCase=value;
			}
		}
		/// <summary>
		/// Maps a zero-based list position to a charset: 0 gives TCVN3 and 11 gives NotKnown. This
		/// numbering is one lower than the column numbers GetCharset(int) takes, so GetIndex(0) and
		/// GetCharset(1) both yield TCVN3.
		/// </summary>
		public static TABLECODE GetIndex(int index)
		{
			if (index == 0)
			{
				return TABLECODE.TCVN3;
			}
			if (index == 1)
			{
				return TABLECODE.VNI_Windows;
			}
			if (index == 2)
			{
				return TABLECODE.VIQR;
			}
			if (index == 3)
			{
				return TABLECODE.VietWareF;
			}
			if (index == 4)
			{
				return TABLECODE.VietWareX;
			}
			if (index == 5)
			{
				return TABLECODE.NCR_Decimal;
			}
			if (index == 6)
			{
				return TABLECODE.NOSIGN;
			}
			if (index == 7)
			{
				return TABLECODE.UTF_8;
			}
			if (index == 8)
			{
				return TABLECODE.CP1258;
			}
			if (index == 9)
			{
				return TABLECODE.UniCode;
			}
			if (index == 10)
			{
				return TABLECODE.UniCodeToHop;
			}
			if (index == 11)
			{
				return TABLECODE.NotKnown;
			}
			// Positions outside 0 to 11, negative ones included, fall back to UniCode, not to
			// NotKnown.
			return TABLECODE.UniCode;
		}
		/// <summary>
		/// get charset name
		/// </summary>
		/// <param name="_Charset">charset</param>
		/// <returns>int</returns>
		public static int GetCharsetNum(string _Charset)
		{
			// Matches the argument against each TABLECODE name as produced by ToString, using an
			// exact, case-sensitive comparison, and returns that charset's column number. For
			// example, "TCVN3" gives 1, but "tcvn3" matches nothing and, like a null argument,
			// ends in the default of 10.
			if (_Charset == TABLECODE.TCVN3.ToString())
			{
				return OFFSET_TCVN3;
			}
			if (_Charset == TABLECODE.VNI_Windows.ToString())
			{
				return OFFSET_VNI_Windows;
			}
			if (_Charset == TABLECODE.VIQR.ToString())
			{
				return OFFSET_VIQR;
			}
			if (_Charset == TABLECODE.VietWareF.ToString())
			{
				return OFFSET_VietWareF;
			}
			if (_Charset == TABLECODE.VietWareX.ToString())
			{
				return OFFSET_VietWareX;
			}
			if (_Charset == TABLECODE.NCR_Decimal.ToString())
			{
				return OFFSET_NCR_Decimal;
			}
			if (_Charset == TABLECODE.NOSIGN.ToString())
			{
				return OFFSET_NOSIGN;
			}
			if (_Charset == TABLECODE.UTF_8.ToString())
			{
				return OFFSET_UTF_8;
			}
			if (_Charset == TABLECODE.CP1258.ToString())
			{
				return OFFSET_CP1258;
			}
			if (_Charset == TABLECODE.UniCode.ToString())
			{
				return OFFSET_Unigram;
			}
			if (_Charset == TABLECODE.UniCodeToHop.ToString())
			{
				return OFFSET_UniCodeToHop;
			}
			if (_Charset == TABLECODE.NotKnown.ToString())
			{
				return OFFSET_NotKnow;
			}
			// Unrecognized names map to the UniCode column, 10, so a caller cannot tell a miss
			// from a real UniCode request.
			return OFFSET_Unigram;
		}
		/// <summary>
		/// GetCharset
		/// </summary>
		/// <param name="_Charset">charset</param>
		/// <returns>TABLECODE</returns>
		public static TABLECODE GetCharset(string _Charset)
		{
			// Same name matching as GetCharsetNum, but it returns the TABLECODE itself. "NotKnown"
			// gives NotKnown, while an unmatched or null name gives UniCode.
			if (_Charset == TABLECODE.TCVN3.ToString())
			{
				return TABLECODE.TCVN3;
			}
			if (_Charset == TABLECODE.VNI_Windows.ToString())
			{
				return TABLECODE.VNI_Windows;
			}
			if (_Charset == TABLECODE.VIQR.ToString())
			{
				return TABLECODE.VIQR;
			}
			if (_Charset == TABLECODE.VietWareF.ToString())
			{
				return TABLECODE.VietWareF;
			}
			if (_Charset == TABLECODE.VietWareX.ToString())
			{
				return TABLECODE.VietWareX;
			}
			if (_Charset == TABLECODE.NCR_Decimal.ToString())
			{
				return TABLECODE.NCR_Decimal;
			}
			if (_Charset == TABLECODE.NOSIGN.ToString())
			{
				return TABLECODE.NOSIGN;
			}
			if (_Charset == TABLECODE.UTF_8.ToString())
			{
				return TABLECODE.UTF_8;
			}
			if (_Charset == TABLECODE.CP1258.ToString())
			{
				return TABLECODE.CP1258;
			}
			if (_Charset == TABLECODE.UniCode.ToString())
			{
				return TABLECODE.UniCode;
			}
			if (_Charset == TABLECODE.UniCodeToHop.ToString())
			{
				return TABLECODE.UniCodeToHop;
			}
			if (_Charset == TABLECODE.NotKnown.ToString())
			{
				return TABLECODE.NotKnown;
			}
			// Unmatched names yield UniCode here, whereas GetCharset(int) yields NotKnown for an
			// unmatched number.
			return TABLECODE.UniCode;
		}
		
		/// <summary>
		/// GetCharsetNum
		/// </summary>
		/// <param name="_Charset">charset</param>
		/// <returns>int</returns>
		public static int GetCharset(TABLECODE _Charset)
		{
			// Enum-keyed twin of GetCharsetNum: each listed value returns its column constant, for
			// example VNI_Windows gives 2 and UniCode gives 10. Any TABLECODE value not listed
			// falls through to 10.
			if (_Charset == TABLECODE.TCVN3)
			{
				return OFFSET_TCVN3;
			}
			if (_Charset == TABLECODE.VNI_Windows)
			{
				return OFFSET_VNI_Windows;
			}
			if (_Charset == TABLECODE.VIQR)
			{
				return OFFSET_VIQR;
			}
			if (_Charset == TABLECODE.VietWareF)
			{
				return OFFSET_VietWareF;
			}
			if (_Charset == TABLECODE.VietWareX)
			{
				return OFFSET_VietWareX;
			}
			if (_Charset == TABLECODE.NCR_Decimal)
			{
				return OFFSET_NCR_Decimal;
			}
			if (_Charset == TABLECODE.NOSIGN)
			{
				return OFFSET_NOSIGN;
			}
			if (_Charset == TABLECODE.UTF_8)
			{
				return OFFSET_UTF_8;
			}
			if (_Charset == TABLECODE.CP1258)
			{
				return OFFSET_CP1258;
			}
			if (_Charset == TABLECODE.UniCode)
			{
				return OFFSET_Unigram;
			}
			if (_Charset == TABLECODE.UniCodeToHop)
			{
				return OFFSET_UniCodeToHop;
			}
			if (_Charset == TABLECODE.NotKnown)
			{
				return OFFSET_NotKnow;
			}
			return OFFSET_Unigram;
		}
		
		/// <summary>
		/// GetCharset
		/// </summary>
		/// <param name="_Index">Index</param>
		/// <returns>TABLECODE</returns>
		public static TABLECODE GetCharset(int _Index)
		{
			// Inverse of GetCharset(TABLECODE) for columns 1 to 11: 3 gives VIQR and 10 gives
			// UniCode. The case labels can be the const fields because switch labels must be
			// compile-time constants.
			switch (_Index)
			{
				case OFFSET_TCVN3:
					return TABLECODE.TCVN3;
				case OFFSET_VNI_Windows:
					return TABLECODE.VNI_Windows;
				case OFFSET_VIQR:
					return TABLECODE.VIQR;
				case OFFSET_VietWareF:
					return TABLECODE.VietWareF;
				case OFFSET_VietWareX:
					return TABLECODE.VietWareX;
				case OFFSET_NCR_Decimal:
					return TABLECODE.NCR_Decimal;
				case OFFSET_NOSIGN:
					return TABLECODE.NOSIGN;
				case OFFSET_UTF_8:
					return TABLECODE.UTF_8;
				case OFFSET_CP1258:
					return TABLECODE.CP1258;
				case OFFSET_Unigram:
					return TABLECODE.UniCode;
				case OFFSET_UniCodeToHop:
					return TABLECODE.UniCodeToHop;
				
			}
			// Every other number, including 0, 12 and negative values, ends here. A round trip
			// from NotKnown to 12 and back therefore still yields NotKnown.
			return TABLECODE.NotKnown;
		}
		
		/// <summary>
		/// Convert a Charset To another
		/// </summary>
		/// <param name="_StrText">String text input for converting</param>
		/// <param name="_Source">charset of Text input</param>
		/// <param name="_Destination">result charset</param>
		/// <param name="_CASETABLE">CASETABLE</param>
		/// <returns>String have been converted</returns>
		public static string Convert(string _StrText, TABLECODE _Source, TABLECODE _Destination, CASETABLE _CASETABLE)
		{
			// A null input returns an empty string instead of reaching ConvertFontCheck; the
			// three-argument overload has no such check.
			if (_StrText == null)
			{
				return "";
			}
			// The case argument only prepares the input: the text is trimmed and then, with the
			// current culture, lower- or upper-cased before conversion. It is not passed on as
			// CharCase, so the row folding inside ConvertFontCheck stays off. A CASETABLE value
			// outside these three cases leaves the text as it is, not even trimmed.
			switch (_CASETABLE)
			{
				case CASETABLE.LOWERCASE:
					_StrText = _StrText.Trim().ToLower();
					break;
				case CASETABLE.UPPERCASE:
					_StrText = _StrText.Trim().ToUpper();
					break;
				case CASETABLE.NORMAL:
					_StrText = _StrText.Trim();
					break;
			}
			// Converts the prepared text with the three-argument overload.
			return Convert(_StrText, _Source, _Destination);
		}

		/// <summary>
		/// Convert a Charset To another
		/// </summary>
		/// <param name="_StrText">String text input for converting</param>
		/// <param name="_Source">charset of Text input</param>
		/// <param name="_Destination">result charset</param>
		/// <returns>String have been converted</returns>
		public static string Convert(string _StrText, TABLECODE _Source, TABLECODE _Destination)
		{
			try
			{
				// A fresh instance per call builds its own table, so concurrent static calls share
				// no table.
				FontConvert kbConvert = new FontConvert();
				// ConvertFontCheck rewrites _StrText through the ref parameter. Both a true and a
				// false result end by returning _StrText, so the bool only picks which return
				// statement runs; the caller gets whatever text ConvertFontCheck left behind.
				if (kbConvert.ConvertFontCheck(ref _StrText, _Source, _Destination))
				{
					return _StrText;
				}
			}
			catch (Exception ex)
			{
				// Any failure, such as a null text reaching Trim inside ConvertFontCheck, is
				// rethrown as a plain Exception carrying only the original message. Callers
				// therefore see neither the original exception type nor its stack trace.
				throw new Exception(ex.Message);
			}
			// Reached when ConvertFontCheck returns false: the text is returned as that call left
			// it, which may be unchanged.
			return _StrText;
		}

		/// <summary>
		/// ConvertFontCheck
		/// </summary>
		/// <param name="strConv">String text input for converting</param>
		/// <param name="_Source">charset of Text input</param>
		/// <param name="_Destination">result charset</param>
		/// <returns>String have been converted</returns>
		public bool ConvertFontCheck(ref string strConv, TABLECODE _Source, TABLECODE _Destination)
		{
			// Enum values serve directly as column numbers. A source of -1 asks for detection, and
			// a destination of -1 is replaced below. Any other value outside 0 to 12 makes the
			// table access throw an IndexOutOfRangeException.
			int rSrc = (int) _Source;
			int rDest = (int) _Destination;
			// Blank or whitespace-only text is left unchanged and reported as not converted. A
			// null string throws here because Trim is called on it.
			if (strConv.Trim() == "")
			{
				return false;
			}
			// Identical source and destination need no work. The text is returned untrimmed and
			// without case folding, and the result counts as converted.
			if (rSrc == rDest)
			{
				return true;
			}
			string text = "";
			string unicodeCharacter = "";
			int detected;

			// Source detection: CharmapDetect returns the TABLECODE stored in row 0 of the column
			// it settled on, and the cast turns that back into a column number.
			if (rSrc == -1) //  thì xác định bảng mã
			{
				detected = (int) CharmapDetect(strConv);
				if (detected <= -1) //  thì đếch chuyển gì
				{
					return false;
				}
				else
					rSrc = detected;
			}

			if (rDest == -1)
			{
				rDest = 0;
			}
			// Row 0 of the source column holds the column's number, so this parses back to the
			// source charset and asks CheckLength for its longest form. The shortest width tried
			// is one less, but never below 1. TCVN3 gives 2, so widths 2 then 1 are tried;
			// NCR_Decimal gives 7, so widths 7 then 6; UniCode gives 1, so only width 1.
			int iLength = CheckLength((TABLECODE) (int.Parse(m_arrCharmapCharset[0, rSrc])));
			// chiều dài tối đa trong mã nguồn
			int iLen = (iLength > 1 ? iLength - 1 : 1); // minh chieu dai nho nhat

			// strTemp collects the output. isConversed records whether at least one table match
			// was emitted, which decides at the end between returning strTemp and returning the
			// input.
			string strTemp = "";
			bool isConversed = false;
			// The loop bound of Length - 7, together with window widths of at most 7, keeps
			// Substring(i, j) in range near the end; the appended CommonConst.Flag supplies that
			// tail. The no-match path removes seven characters again afterwards.
			strConv += CommonConst.Flag;
			// The index advances inside the loop: by j on a match found in the destination,
			// otherwise by one. The loop stops before the seven sentinel characters.
			for (int i = 0; i < strConv.Length - 7;)
			{
				// bắt đầu duyệt tìm chuỗi khớp
				for (int j = iLength; j >= iLen; j--)
				{
					// Reset for every width tried, so an earlier result cannot carry over into the
					// next attempt.
					unicodeCharacter = "";
					// If the character at i equals CommonConst.Flag, the width search stops and
					// that value is treated as unmatched text, so its first character is copied
					// through.
					if (strConv.Substring(i, 1) == CommonConst.Flag)
					{
						text = CommonConst.Flag;
						break;
					}
					// Window of width j starting at i. Widths run from the longest source form
					// down to iLen, so a longer form wins over a shorter one that is its prefix.
					text = strConv.Substring(i, j);
					// tìm từ trong mảng m_arrCharmapCharset với offset theo bảng chọn và tùy theo chữ hoa, thường mà tìm khác nhau
					for (int row = 1; row < 135; row++)
					{
						// Rows are scanned from 1 upward and the first equal cell wins. When a
						// form appears in two rows of the source column, the lower row decides
						// what is emitted. Null and empty cells never equal a non-empty window.
						if (text == m_arrCharmapCharset[row, rSrc]) // tìm ra trong mảng với offset đã tìm được ứng với mã nguồn
						{
							// Case folding relies on the upper and lower forms sitting 67 rows
							// apart. When CharCase has the value 0, a match in rows 1 to 67 is
							// redirected to row + 67. For example, row 5 becomes row 72.
							if (_CharCase == CASETABLE.UPPERCASE && row < 68)
							{
								// Bounds: row is at most 67 here, so row + 67 is at most 134, the
								// last row. In the LOWERCASE branch row is at least 68, so row -
								// 67 is at least 1. For example, with LOWERCASE a match in row 80
								// emits row 13 of the destination.
								unicodeCharacter = m_arrCharmapCharset[row + 67, rDest]; // chuyển từ chữ thường sang chữ hoa
							}
							else if (_CharCase == CASETABLE.LOWERCASE && row >= 68)
							{
								unicodeCharacter = m_arrCharmapCharset[row - 67, rDest];
							}
							else
							{
								// The destination cell may be null or empty. Either is treated as
								// "not found" below, so the source character is copied.
								unicodeCharacter = m_arrCharmapCharset[row, rDest];
							}
							unicodeCharacter = unicodeCharacter ?? "";
							// On a match found in the destination the scan jumps past the whole
							// matched window, so the next window starts right after it.
							if (unicodeCharacter != "")
							{
								i += j;
							}
							// Leaves the row scan at the first equal cell, even when its
							// destination form is empty.
							break;
						} // endwin
					} // endfor
					// Stops trying narrower windows once a match has produced output. A window
					// found in the source column but empty in the destination does not stop the
					// search, so the next narrower width is tried.
					if (unicodeCharacter != "" || j == 5)
					{
						break;
					}
				}
				// chuyển đổi thành công và tìm được text tương ứng trong mã đích thì chuyển sang một cm từ khác trong mã nguồn để chuyển
				if (unicodeCharacter != "")
				{
					// Matched output is appended exactly as the destination table holds it.
					// CharCase acted only through the choice of row, not by changing letter case
					// here.
					strTemp += unicodeCharacter;
					isConversed = true;
				}
				else
				{
					// No usable destination form: only the first character of the last window
					// tried is copied, upper- or lower-cased when CharCase asks for it. Example:
					// for "xy" with widths 2 then 1 and no match, text ends as "x", so "x" is
					// copied and i moves to 1.
					if (_CharCase == CASETABLE.UPPERCASE)
					{
						strTemp += (text.Substring(0, 1)).ToUpper(); // chuyển thàng chữ hoa
					}
					else if (_CharCase == CASETABLE.LOWERCASE)
					{
						strTemp += (text.Substring(0, 1)).ToLower(); // chuyển thành chữ thường
					}
					else
					{
						strTemp += text.Substring(0, 1); // không chuyển
					}
					// The index advances by one here and by the matched width on success, so it
					// always moves forward and the loop ends.
					i++;
				}
			} // end vòng for
			// Nothing matched anywhere: strTemp, which holds only copied characters, is discarded
			// and the input is used instead.
			if (!isConversed)
			{
				// Removes the seven padding characters added before the loop, which restores the
				// input text. With UPPERCASE or LOWERCASE the whole text is then re-cased and
				// reported as converted.
				strConv = strConv.Remove(strConv.Length - 7, 7);
				if (_CharCase == CASETABLE.UPPERCASE)
				{
					strConv = strConv.ToUpper();
					return true;
				}
				else if (_CharCase == CASETABLE.LOWERCASE)
				{
					strConv = strConv.ToLower();
					return true;
				}
				// NORMAL with no match: the restored input stays, and the result is reported as
				// not converted.
				return false;
			}
			// At least one match: the assembled output replaces the input, with trailing
			// whitespace trimmed.
			strConv = strTemp.TrimEnd();
			return true;
		}


		/// <summary>
		/// CharmapDetect
		/// </summary>
		/// <param name="_strText">string</param>
		/// <returns>TABLECODE</returns>
		private TABLECODE CharmapDetect(string _strText)
		{
			// Blank input yields NotKnown without scanning, and null input throws on Trim.
			if (_strText.Trim() == "")
			{
				return TABLECODE.NotKnown;
			}
			// Column of the most recent match whose text was in the other-chart lists, or -1 if
			// there was none. A match not in those lists returns at once and never touches it.
			int foundColumn = -1; // từ vị trí
			string text = "";
			// Same padding as in ConvertFontCheck, so windows up to 7 characters long stay within
			// the string while i is below Length - 7.
			_strText = _strText + CommonConst.Flag;
			for (int i = 0; i < _strText.Length - 7; i++)
			{
				// No window starts at a space, which ordinary text puts before many letters.
				if (_strText.Substring(i, 1) == CommonConst.Flag || _strText.Substring(i, 1) == " ")
				{
					continue;
				}
				//bắt đầu duyệt tìm chuỗi khớp
				for (int j = 7; j > 0; j--)
				{
					// All widths from 7 down to 1 are formed at each start position, and the
					// column filter below decides which are compared. For example, a 2-character
					// window is compared against columns 0 to 6, while a 3-character window is
					// compared only against the TCVN3 column.
					text = _strText.Substring(i, j);
					// Only columns 0 to 6 are examined, so detection never reports any charset
					// whose column is 7 to 12, NOSIGN through NotKnow.
					for (int column = 0; column < 7; column++)
					{
						// Windows of 4 or 5 characters are never tested. Windows of 6 or 7
						// characters are tested only against the NCR_Decimal column.
						if (j == 4 || j == 5 || j >= 6 && column != OFFSET_NCR_Decimal)
						{
							continue;
						}
						else if (j == 3 && column != OFFSET_TCVN3)
						{
							continue;
						}
						else if (((column == OFFSET_VIQR || column == OFFSET_VNI_Windows || column == OFFSET_VietWareX || column == OFFSET_VietWareF) && j > 2))
						{
							continue;
						}
						else
						{
							// Same first-match row scan as in ConvertFontCheck; null cells in
							// sparsely filled columns simply compare unequal.
							for (int row = 1; row < 135; row++)
							{
								if (text == m_arrCharmapCharset[row, column]) // tìm ra trong mảng với offset đã tìm được ứng với mã nguồn
								{
									// The alternate list is used for NCR_Decimal matches. Any
									// text longer than 2 characters is never in either list, so
									// such a match returns immediately.
									if (CharMapDetect_checkOtherChart(text, column == OFFSET_NCR_Decimal)) //kiểm tra lại bảng mã này có chứa text nào trong các bảng mã tiếng anh hay không
									{
										// The break leaves only the row loop. Scanning continues,
										// so a later match can replace foundColumn or return first.
										foundColumn = column; // đó là vị trí
										break;
									}
									else // nếu có tiếng anh thì không phải là tiếng việt
									{
										// The returned value is the column number stored in row 0,
										// cast to TABLECODE. Example: in a string starting with
										// "a|", that 2-character window equals row 1 of the
										// VietWare F column and is not in the other-chart list, so
										// the value for column 4 is returned at once.
										return (TABLECODE) (int.Parse(m_arrCharmapCharset[0, column])); // trả về tròn bảng mã theo số trong bảng hợp nhất				
									}
								} // endwin
							} // endfor
						}
					}
				} //  loop j
			} //for i
			// No candidate matched in any examined column.
			if (foundColumn < 0)
			{
				return TABLECODE.NotKnown;
			}
			// Only the last remembered column counts, because later other-chart matches overwrite
			// earlier ones as the scan goes on.
			return (TABLECODE) (int.Parse(m_arrCharmapCharset[0, foundColumn]));
		}

		/// <summary>
		/// CheckLength
		/// </summary>
		/// <param name="_StrCharmap">charset</param>
		/// <returns>maximum length of one character in the charset</returns>
		private int CheckLength(TABLECODE _StrCharmap)
		{
			// Longest source form, in characters, that ConvertFontCheck tries for a charset; it
			// also fixes the shortest width tried, one less than this but never below 1. Charsets
			// not listed here, such as TCVN3, VNI_Windows and both VietWare sets, get 2.
			if (_StrCharmap == TABLECODE.UTF_8)
			{
				return 3;
			}
			if (_StrCharmap == TABLECODE.UniCode || _StrCharmap == TABLECODE.UniCodeToHop || _StrCharmap == TABLECODE.NOSIGN)
			{
				return 1;
			}
			if (_StrCharmap == TABLECODE.NCR_Decimal)
			{
				return 7;
			}
			return 2;
		}

		private void loadChuanBanDau()
		{
			// 135 rows and 13 columns: rows 1 to 134 match the row scans, and columns 0 to 12
			// cover every OFFSET_ column constant.
			m_arrCharmapCharset = new string[135, 13];// khởi tạo mảng chứa các mã
			// Header row: each column stores its own number as text, which CharmapDetect and
			// ConvertFontCheck parse back into a TABLECODE. Changing these cells changes which
			// charset a column reports.
			m_arrCharmapCharset[0, 0] = 0.ToString();
			m_arrCharmapCharset[0, 1] = 1.ToString();
			m_arrCharmapCharset[0, 2] = 2.ToString();
			m_arrCharmapCharset[0, 3] = 3.ToString();
			m_arrCharmapCharset[0, 4] = 4.ToString();
			m_arrCharmapCharset[0, 5] = 5.ToString();
			m_arrCharmapCharset[0, 6] = 6.ToString();
			m_arrCharmapCharset[0, 7] = 7.ToString();
			m_arrCharmapCharset[0, 8] = 8.ToString();
			m_arrCharmapCharset[0, 9] = 9.ToString();
			m_arrCharmapCharset[0, 10] = 10.ToString();
			m_arrCharmapCharset[0, 11] = 11.ToString();
			m_arrCharmapCharset[0, 12] = 12.ToString();

			// Each initializer writes only its own column, so their relative order does not
			// matter. None of them fills the VIQR, NOSIGN, UTF_8, CP1258 or NotKnow column, so
			// those columns hold only their header.
			khoiTao_arrCharmapCharset_Unicode();
			khoiTao_arrCharmapCharset_VNI_WINDOWS();
			khoiTao_arrCharmapCharset_TCVN3();
			khoiTao_arrCharmapCharset_UniCodeToHop();
			khoiTao_arrCharmapCharset_NCR_Decimal();
			khoiTao_arrCharmapCharset_VietWare_F();
			khoiTao_arrCharmapCharset_VietWare_X();
			khoiTao_arrCharmapCharset_NCR_Decimal();
		}

		/// <summary>
		/// kiểm tra lại bảng mã này có chứa text nào trong các bảng mã tiếng anh hay không
		/// </summary>
		/// <param name="strCheck">string</param>
		/// <param name="isNcrDecimal">use the second list</param>
		/// <returns>true false</returns>
		private bool CharMapDetect_checkOtherChart(string strCheck, bool isNcrDecimal)
		{
			// Only strings of at most 2 characters are checked; longer ones return false at once.
			if (strCheck.Length <= 2)
			{
				// Two-character entries. A detection match whose text is listed here is
				// remembered, not returned at once.
				string[] arrOtherChart = {
										"af","Af","aF","AF","bf","Bf","c5","C5","cf","Cf","CF","dd","Dd","dD","DD","ef",
										"Ef","EF","ff","Ff","FF","gf","Gf","GF","Hn","hn","hN","Hn","HN","jf","J5","jn","Jn",
										"JN","J6","+D","+d","+J","kf","Kf","KF","l?","L?","mf","Mf","mn","Mn","MN","M5","nf",
										"Nf","NF","nn","Nn","NN","of","Of","OF","of","Of","OF","s5","S5","SN","Sn","sn",
										"tf","Tf","TF","xf","Xf","XF","wf","Wf","WF","wn","Wn","WN","zN","ZN","Zn"
									};
				// Alternate list, chosen when the caller sets isNcrDecimal; CharmapDetect does
				// this for matches in the NCR_Decimal column.
				string[] arrOtherChartNcr = {
										 "0004","0005","0005","0001","0005","0005","0002","0002","0002","0002","0002","0002","0002","0002",
										 "0002","0002","0002","0002","0003","0001","0002","0005","0005","0002","0005","0003","0003","0001",
										 "0001"," 0002","0002","0002","0012","0012","0012","0144","0144","0144","0004","0006","0006","0001",
										 "0005","0005","0003","0003","0002","0002","0002","0002","0002","0002","0002","0002","0002","0002",
										 "0601","0601","0601","0202","0202","0001","0001","0005","0005","0005","0001","0005","0005","0005",
										 "0005","0005","0005","0005","0005","0005"
									 };
				string[] arrCheck = isNcrDecimal ? arrOtherChartNcr : arrOtherChart;
				for (int i = 0; i < arrCheck.Length; i++)
				{
					// With ignoreCase set to true, String.Compare returns 0 for text that differs
					// only in case under the current culture. So "AF" and "af" both match whatever
					// spelling the list uses, and the first hit ends the search.
					if (String.Compare(strCheck, arrCheck[i], true) == 0)
					{
						return true;
					}
				}
			}
			// Reached for longer strings and for strings not in the chosen list.
			return false;
		}
		/// <summary>
		/// isVietnamese
		/// </summary>
		/// <param name="s">String for check data Vietnamese</param>
		/// <returns>false for no Vietnamese, true for  Vietnamese</returns>
		public bool isVietnamese(string s)
		{
			// True when CharmapDetect settles on any charset. The same detection rules apply: only
			// columns 0 to 6 can make this true, blank text gives false, and null text throws.
			if (CharmapDetect(s)==TABLECODE.NotKnown)
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// isVietnamese
		/// </summary>
		/// <param name="s">String for check data Vietnamese</param>
		/// <param name="code">output correct code if check</param>
		/// <returns>false for no Vietnamese, true for  Vietnamese</returns>
		public bool isVietnamese(string s,ref TABLECODE code)
		{
			// Writes the detected charset to code whether or not it is known, so after a false
			// result code holds NotKnown.
			code = CharmapDetect(s);
			if (code != TABLECODE.NotKnown)
			{
				return true;
			}
			return false;
		}

		private void khoiTao_arrCharmapCharset_UniCodeToHop()
		{
			// Fills the UniCodeToHop column in rows 2 to 69, that is n + OFFSET for n from 1 to
			// 68; row 1 of this column stays null. Several rows hold identical strings, and
			// because ConvertFontCheck takes the first matching row, such a string read as source
			// resolves to its lowest row.
			m_arrCharmapCharset[1 + OFFSET, OFFSET_UniCodeToHop] = "aÌ";
			m_arrCharmapCharset[2 + OFFSET, OFFSET_UniCodeToHop] = "AÌ";
			m_arrCharmapCharset[3 + OFFSET, OFFSET_UniCodeToHop] = "aˆÌ";
			m_arrCharmapCharset[4 + OFFSET, OFFSET_UniCodeToHop] = "AˆÌ";
			m_arrCharmapCharset[5 + OFFSET, OFFSET_UniCodeToHop] = "aÌ£";
			m_arrCharmapCharset[6 + OFFSET, OFFSET_UniCodeToHop] = "aˆ£Ì";
			m_arrCharmapCharset[7 + OFFSET, OFFSET_UniCodeToHop] = "aˆÌ";
			m_arrCharmapCharset[8 + OFFSET, OFFSET_UniCodeToHop] = "aˆ£Ì";
			m_arrCharmapCharset[9 + OFFSET, OFFSET_UniCodeToHop] = "aˆÌ£";
			m_arrCharmapCharset[10 + OFFSET, OFFSET_UniCodeToHop] = "aÌ£";
			m_arrCharmapCharset[11 + OFFSET, OFFSET_UniCodeToHop] = "aˆÌ£";
			m_arrCharmapCharset[12 + OFFSET, OFFSET_UniCodeToHop] = "aˆÌ";
			m_arrCharmapCharset[13 + OFFSET, OFFSET_UniCodeToHop] = "aˆ";
			m_arrCharmapCharset[14 + OFFSET, OFFSET_UniCodeToHop] = "AÂˆ";
			m_arrCharmapCharset[15 + OFFSET, OFFSET_UniCodeToHop] = "aˆ£Ì£";
			m_arrCharmapCharset[16 + OFFSET, OFFSET_UniCodeToHop] = "aˆÍ£Ì";
			m_arrCharmapCharset[17 + OFFSET, OFFSET_UniCodeToHop] = "aˆ£Í";
			m_arrCharmapCharset[18 + OFFSET, OFFSET_UniCodeToHop] = "aˆÍ£";
			m_arrCharmapCharset[19 + OFFSET, OFFSET_UniCodeToHop] = "aˆÍ£";
			m_arrCharmapCharset[20 + OFFSET, OFFSET_UniCodeToHop] = "aˆÍ£";
			m_arrCharmapCharset[21 + OFFSET, OFFSET_UniCodeToHop] = "aˆÍ£";
			m_arrCharmapCharset[22 + OFFSET, OFFSET_UniCodeToHop] = "aˆÍ£";
			m_arrCharmapCharset[23 + OFFSET, OFFSET_UniCodeToHop] = "aˆÌ";
			m_arrCharmapCharset[24 + OFFSET, OFFSET_UniCodeToHop] = "aˆÌ";
			m_arrCharmapCharset[25 + OFFSET, OFFSET_UniCodeToHop] = "aˆÍ";
			m_arrCharmapCharset[26 + OFFSET, OFFSET_UniCodeToHop] = "aˆÍ";
			m_arrCharmapCharset[27 + OFFSET, OFFSET_UniCodeToHop] = "AˆÌ";
			m_arrCharmapCharset[28 + OFFSET, OFFSET_UniCodeToHop] = "AˆÍ";
			m_arrCharmapCharset[29 + OFFSET, OFFSET_UniCodeToHop] = "aˆÌ£";
			m_arrCharmapCharset[30 + OFFSET, OFFSET_UniCodeToHop] = "aˆÍ£";
			m_arrCharmapCharset[31 + OFFSET, OFFSET_UniCodeToHop] = "aˆÌ";
			m_arrCharmapCharset[32 + OFFSET, OFFSET_UniCodeToHop] = "aˆÍ";
			m_arrCharmapCharset[33 + OFFSET, OFFSET_UniCodeToHop] = "aˆÍ";
			m_arrCharmapCharset[34 + OFFSET, OFFSET_UniCodeToHop] = "aˆÍ";
			m_arrCharmapCharset[35 + OFFSET, OFFSET_UniCodeToHop] = "aˆÍ";
			m_arrCharmapCharset[36 + OFFSET, OFFSET_UniCodeToHop] = "aˆÍ";
			m_arrCharmapCharset[37 + OFFSET, OFFSET_UniCodeToHop] = "aˆÍ";
			m_arrCharmapCharset[38 + OFFSET, OFFSET_UniCodeToHop] = "aˆÍ";
			m_arrCharmapCharset[39 + OFFSET, OFFSET_UniCodeToHop] = "aˆÍ";
			m_arrCharmapCharset[40 + OFFSET, OFFSET_UniCodeToHop] = "aˆÍ";
			m_arrCharmapCharset[41 + OFFSET, OFFSET_UniCodeToHop] = "aˆ£Í";
			m_arrCharmapCharset[42 + OFFSET, OFFSET_UniCodeToHop] = "aˆ£Í";
			m_arrCharmapCharset[43 + OFFSET, OFFSET_UniCodeToHop] = "aˆ£Í";
			m_arrCharmapCharset[44 + OFFSET, OFFSET_UniCodeToHop] = "aˆ£Í";
			m_arrCharmapCharset[45 + OFFSET, OFFSET_UniCodeToHop] = "aˆ£Í";
			m_arrCharmapCharset[46 + OFFSET, OFFSET_UniCodeToHop] = "aˆ£Í";
			m_arrCharmapCharset[47 + OFFSET, OFFSET_UniCodeToHop] = "aˆÍ";
			m_arrCharmapCharset[48 + OFFSET, OFFSET_UniCodeToHop] = "aˆÍ";
			m_arrCharmapCharset[49 + OFFSET, OFFSET_UniCodeToHop] = "aˆÍ£";
			m_arrCharmapCharset[50 + OFFSET, OFFSET_UniCodeToHop] = "aˆÍ£";
			m_arrCharmapCharset[51 + OFFSET, OFFSET_UniCodeToHop] = "aˆÌ£";
			m_arrCharmapCharset[52 + OFFSET, OFFSET_UniCodeToHop] = "aˆÌ£";
			m_arrCharmapCharset[53 + OFFSET, OFFSET_UniCodeToHop] = "aˆ£";
			m_arrCharmapCharset[54 + OFFSET, OFFSET_UniCodeToHop] = "aˆ£";
			m_arrCharmapCharset[55 + OFFSET, OFFSET_UniCodeToHop] = "aˆ£";
			m_arrCharmapCharset[56 + OFFSET, OFFSET_UniCodeToHop] = "aˆ£";
			m_arrCharmapCharset[57 + OFFSET, OFFSET_UniCodeToHop] = "aˆÌ";
			m_arrCharmapCharset[58 + OFFSET, OFFSET_UniCodeToHop] = "aˆÌ";
			m_arrCharmapCharset[59 + OFFSET, OFFSET_UniCodeToHop] = "aˆÍ";
			m_arrCharmapCharset[60 + OFFSET, OFFSET_UniCodeToHop] = "aˆÍ";
			m_arrCharmapCharset[61 + OFFSET, OFFSET_UniCodeToHop] = "aˆÍ";
			m_arrCharmapCharset[62 + OFFSET, OFFSET_UniCodeToHop] = "aˆÍ";
			m_arrCharmapCharset[63 + OFFSET, OFFSET_UniCodeToHop] = "aˆÍ";
			m_arrCharmapCharset[64 + OFFSET, OFFSET_UniCodeToHop] = "aˆÍ";
			m_arrCharmapCharset[65 + OFFSET, OFFSET_UniCodeToHop] = "aˆÌ";
			m_arrCharmapCharset[66 + OFFSET, OFFSET_UniCodeToHop] = "aˆÌ";
			m_arrCharmapCharset[67 + OFFSET, OFFSET_UniCodeToHop] = "aˆÌ";
			m_arrCharmapCharset[68 + OFFSET, OFFSET_UniCodeToHop] = "aˆÌ";
		}

		/// <summary>
		/// Fills the TCVN3 column with one-character strings, first in rows 1 to 64 and then,
		/// through OFFSET, in rows 2 to 65. The second block runs later, so its values stay for
		/// rows 2 to 64; row 1 keeps the first block's value, and row 65 is written only by the
		/// second block.
		/// </summary>
		private void khoiTao_arrCharmapCharset_TCVN3()
		{
			// TCVN3 CHARACTER SET.

			m_arrCharmapCharset[1, OFFSET_TCVN3] = "" + ((char) 185);
			m_arrCharmapCharset[2, OFFSET_TCVN3] = "" + ((char) 181);
			m_arrCharmapCharset[3, OFFSET_TCVN3] = "" + ((char) 186);
			m_arrCharmapCharset[4, OFFSET_TCVN3] = "" + ((char) 182);
			m_arrCharmapCharset[5, OFFSET_TCVN3] = "" + ((char) 187);
			m_arrCharmapCharset[6, OFFSET_TCVN3] = "" + ((char) 202);
			m_arrCharmapCharset[7, OFFSET_TCVN3] = "" + ((char) 203);
			m_arrCharmapCharset[8, OFFSET_TCVN3] = "" + ((char) 204);
			m_arrCharmapCharset[9, OFFSET_TCVN3] = "" + ((char) 221);
			m_arrCharmapCharset[10, OFFSET_TCVN3] = "" + ((char) 206);
			m_arrCharmapCharset[11, OFFSET_TCVN3] = "" + ((char) 183);
			m_arrCharmapCharset[12, OFFSET_TCVN3] = "" + ((char) 207);
			m_arrCharmapCharset[13, OFFSET_TCVN3] = "" + ((char) 190);
			m_arrCharmapCharset[14, OFFSET_TCVN3] = "" + ((char) 189);
			m_arrCharmapCharset[15, OFFSET_TCVN3] = "" + ((char) 205);
			m_arrCharmapCharset[16, OFFSET_TCVN3] = "" + ((char) 209);
			m_arrCharmapCharset[17, OFFSET_TCVN3] = "" + ((char) 211);
			m_arrCharmapCharset[18, OFFSET_TCVN3] = "" + ((char) 213);
			m_arrCharmapCharset[19, OFFSET_TCVN3] = "" + ((char) 215);
			m_arrCharmapCharset[20, OFFSET_TCVN3] = "" + ((char) 216);
			m_arrCharmapCharset[21, OFFSET_TCVN3] = "" + ((char) 220);
			m_arrCharmapCharset[22, OFFSET_TCVN3] = "" + ((char) 222);
			m_arrCharmapCharset[23, OFFSET_TCVN3] = "" + ((char) 191);
			m_arrCharmapCharset[24, OFFSET_TCVN3] = "" + ((char) 188);
			m_arrCharmapCharset[25, OFFSET_TCVN3] = "" + ((char) 214);
			m_arrCharmapCharset[26, OFFSET_TCVN3] = "" + ((char) 208);
			m_arrCharmapCharset[27, OFFSET_TCVN3] = "" + ((char) 212);
			m_arrCharmapCharset[28, OFFSET_TCVN3] = "" + ((char) 210);
			m_arrCharmapCharset[29, OFFSET_TCVN3] = "" + ((char) 217);
			m_arrCharmapCharset[30, OFFSET_TCVN3] = "" + ((char) 219);
			m_arrCharmapCharset[31, OFFSET_TCVN3] = "" + ((char) 218);
			m_arrCharmapCharset[32, OFFSET_TCVN3] = "" + ((char) 223);
			m_arrCharmapCharset[33, OFFSET_TCVN3] = "" + ((char) 229);
			m_arrCharmapCharset[34, OFFSET_TCVN3] = "" + ((char) 227);
			m_arrCharmapCharset[35, OFFSET_TCVN3] = "" + ((char) 230);
			m_arrCharmapCharset[36, OFFSET_TCVN3] = "" + ((char) 231);
			m_arrCharmapCharset[37, OFFSET_TCVN3] = "" + ((char) 234);
			m_arrCharmapCharset[38, OFFSET_TCVN3] = "" + ((char) 236);
			m_arrCharmapCharset[39, OFFSET_TCVN3] = "" + ((char) 237);
			m_arrCharmapCharset[40, OFFSET_TCVN3] = "" + ((char) 243);
			m_arrCharmapCharset[41, OFFSET_TCVN3] = "" + ((char) 245);
			m_arrCharmapCharset[42, OFFSET_TCVN3] = "" + ((char) 247);
			m_arrCharmapCharset[43, OFFSET_TCVN3] = "" + ((char) 249);
			m_arrCharmapCharset[44, OFFSET_TCVN3] = "" + ((char) 250);
			m_arrCharmapCharset[45, OFFSET_TCVN3] = "" + ((char) 228);
			m_arrCharmapCharset[46, OFFSET_TCVN3] = "" + ((char) 232);
			m_arrCharmapCharset[47, OFFSET_TCVN3] = "" + ((char) 233);
			m_arrCharmapCharset[48, OFFSET_TCVN3] = "" + ((char) 224);
			m_arrCharmapCharset[49, OFFSET_TCVN3] = "" + ((char) 225);
			m_arrCharmapCharset[50, OFFSET_TCVN3] = "" + ((char) 226);
			m_arrCharmapCharset[51, OFFSET_TCVN3] = "" + ((char) 235);
			m_arrCharmapCharset[52, OFFSET_TCVN3] = "" + ((char) 242);
			m_arrCharmapCharset[53, OFFSET_TCVN3] = "" + ((char) 239);
			m_arrCharmapCharset[54, OFFSET_TCVN3] = "" + ((char) 244);
			m_arrCharmapCharset[55, OFFSET_TCVN3] = "" + ((char) 248);
			m_arrCharmapCharset[56, OFFSET_TCVN3] = "" + ((char) 238);
			m_arrCharmapCharset[57, OFFSET_TCVN3] = "" + ((char) 240);
			m_arrCharmapCharset[58, OFFSET_TCVN3] = "" + ((char) 241);
			m_arrCharmapCharset[59, OFFSET_TCVN3] = "" + ((char) 246);
			m_arrCharmapCharset[60, OFFSET_TCVN3] = "" + ((char) 251);
			m_arrCharmapCharset[61, OFFSET_TCVN3] = "" + ((char) 252);
			m_arrCharmapCharset[62, OFFSET_TCVN3] = "" + ((char) 160);
			m_arrCharmapCharset[63, OFFSET_TCVN3] = "" + ((char) 195);
			m_arrCharmapCharset[64, OFFSET_TCVN3] = "" + ((char) 197);


			// String.PadLeft(1, c) on an empty string yields a one-character string of c, the same
			// result as the concatenation in the first block.
			m_arrCharmapCharset[1 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 185);
			m_arrCharmapCharset[2 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 181);
			m_arrCharmapCharset[3 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 186);
			m_arrCharmapCharset[4 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 182);
			m_arrCharmapCharset[5 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 187);
			m_arrCharmapCharset[6 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 202);
			m_arrCharmapCharset[7 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 203);
			m_arrCharmapCharset[8 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 204);
			m_arrCharmapCharset[9 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 221);
			m_arrCharmapCharset[10 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 206);
			m_arrCharmapCharset[11 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 183);
			m_arrCharmapCharset[12 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 207);
			m_arrCharmapCharset[13 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 190);
			m_arrCharmapCharset[14 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 189);
			m_arrCharmapCharset[15 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 205);
			m_arrCharmapCharset[16 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 209);
			m_arrCharmapCharset[17 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 211);
			m_arrCharmapCharset[18 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 213);
			m_arrCharmapCharset[19 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 215);
			m_arrCharmapCharset[20 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 216);
			m_arrCharmapCharset[21 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 220);
			m_arrCharmapCharset[22 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 222);
			m_arrCharmapCharset[23 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 191);
			m_arrCharmapCharset[24 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 188);
			m_arrCharmapCharset[25 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 214);
			m_arrCharmapCharset[26 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 208);
			m_arrCharmapCharset[27 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 212);
			m_arrCharmapCharset[28 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 210);
			m_arrCharmapCharset[29 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 217);
			m_arrCharmapCharset[30 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 219);
			m_arrCharmapCharset[31 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 218);
			m_arrCharmapCharset[32 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 223);
			m_arrCharmapCharset[33 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 229);
			m_arrCharmapCharset[34 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 227);
			m_arrCharmapCharset[35 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 230);
			m_arrCharmapCharset[36 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 231);
			m_arrCharmapCharset[37 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 234);
			m_arrCharmapCharset[38 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 236);
			m_arrCharmapCharset[39 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 237);
			m_arrCharmapCharset[40 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 243);
			m_arrCharmapCharset[41 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 245);
			m_arrCharmapCharset[42 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 247);
			m_arrCharmapCharset[43 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 249);
			m_arrCharmapCharset[44 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 250);
			m_arrCharmapCharset[45 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 228);
			m_arrCharmapCharset[46 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 232);
			m_arrCharmapCharset[47 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 233);
			m_arrCharmapCharset[48 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 224);
			m_arrCharmapCharset[49 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 225);
			m_arrCharmapCharset[50 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 226);
			m_arrCharmapCharset[51 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 235);
			m_arrCharmapCharset[52 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 242);
			m_arrCharmapCharset[53 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 239);
			m_arrCharmapCharset[54 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 244);
			m_arrCharmapCharset[55 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 248);
			m_arrCharmapCharset[56 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 238);
			m_arrCharmapCharset[57 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 240);
			m_arrCharmapCharset[58 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 241);
			m_arrCharmapCharset[59 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 246);
			m_arrCharmapCharset[60 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 251);
			m_arrCharmapCharset[61 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 252);
			m_arrCharmapCharset[62 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 160);
			m_arrCharmapCharset[63 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 195);
			m_arrCharmapCharset[64 + OFFSET, OFFSET_TCVN3] = "".PadLeft(1, (char) 197);
		}

		/// <summary>
		/// Fills the VNI Windows column with strings of one to three characters: rows 1 to 64 in
		/// the first block and rows 2 to 65 in the second. As with TCVN3, the second block's values
		/// replace the first for rows 2 to 64.
		/// </summary>
		private void khoiTao_arrCharmapCharset_VNI_WINDOWS()
		{
			// VNI WINDOWS CHARACTER SET.
			m_arrCharmapCharset[1, OFFSET_VNI_Windows] = "a" + ((char) 18) + "?";
			m_arrCharmapCharset[2, OFFSET_VNI_Windows] = "A" + ((char) 16) + "?";
			m_arrCharmapCharset[3, OFFSET_VNI_Windows] = "a" + ((char) 18) + "~";
			m_arrCharmapCharset[4, OFFSET_VNI_Windows] = "A" + ((char) 16) + "~";
			m_arrCharmapCharset[5, OFFSET_VNI_Windows] = "a" + ((char) 18) + "_";
			m_arrCharmapCharset[6, OFFSET_VNI_Windows] = "a" + ((char) 19) + "'";
			m_arrCharmapCharset[7, OFFSET_VNI_Windows] = "a" + ((char) 4) + "'";
			m_arrCharmapCharset[8, OFFSET_VNI_Windows] = "A" + ((char) 17) + "'";
			m_arrCharmapCharset[9, OFFSET_VNI_Windows] = "A" + ((char) 5) + "'";
			m_arrCharmapCharset[10, OFFSET_VNI_Windows] = "a" + ((char) 5) + "?";
			m_arrCharmapCharset[11, OFFSET_VNI_Windows] = "a" + ((char) 5) + "~";
			m_arrCharmapCharset[12, OFFSET_VNI_Windows] = "" + ((char) 227);
			m_arrCharmapCharset[13, OFFSET_VNI_Windows] = "a" + ((char) 18);
			m_arrCharmapCharset[14, OFFSET_VNI_Windows] = "" + ((char) 208);
			m_arrCharmapCharset[15, OFFSET_VNI_Windows] = "a" + ((char) 20) + "_";
			m_arrCharmapCharset[16, OFFSET_VNI_Windows] = "a" + ((char) 4) + "_";
			m_arrCharmapCharset[17, OFFSET_VNI_Windows] = "a" + ((char) 8) + "_";
			m_arrCharmapCharset[18, OFFSET_VNI_Windows] = "a" + ((char) 8) + "'";
			m_arrCharmapCharset[19, OFFSET_VNI_Windows] = "a" + ((char) 8) + "?";
			m_arrCharmapCharset[20, OFFSET_VNI_Windows] = "a" + ((char) 8) + "~";
			m_arrCharmapCharset[21, OFFSET_VNI_Windows] = "A" + ((char) 8) + "?";
			m_arrCharmapCharset[22, OFFSET_VNI_Windows] = "A" + ((char) 8) + "~";
			m_arrCharmapCharset[23, OFFSET_VNI_Windows] = "a" + ((char) 8) + "?";
			m_arrCharmapCharset[24, OFFSET_VNI_Windows] = "a" + ((char) 8) + "'";
			m_arrCharmapCharset[25, OFFSET_VNI_Windows] = "A" + ((char) 1);
			m_arrCharmapCharset[26, OFFSET_VNI_Windows] = "a" + ((char) 1);
			m_arrCharmapCharset[27, OFFSET_VNI_Windows] = "A" + ((char) 4) + "'";
			m_arrCharmapCharset[28, OFFSET_VNI_Windows] = "a" + ((char) 4) + "'";
			m_arrCharmapCharset[29, OFFSET_VNI_Windows] = "A" + ((char) 4) + "?";
			m_arrCharmapCharset[30, OFFSET_VNI_Windows] = "a" + ((char) 4) + "?";
			m_arrCharmapCharset[31, OFFSET_VNI_Windows] = "A" + ((char) 4) + "'";
			m_arrCharmapCharset[32, OFFSET_VNI_Windows] = "a" + ((char) 4) + "'";
			m_arrCharmapCharset[33, OFFSET_VNI_Windows] = "a" + ((char) 20) + "'";
			m_arrCharmapCharset[34, OFFSET_VNI_Windows] = "a" + ((char) 20) + "?";
			m_arrCharmapCharset[35, OFFSET_VNI_Windows] = "A" + ((char) 5);
			m_arrCharmapCharset[36, OFFSET_VNI_Windows] = "a" + ((char) 5);
			m_arrCharmapCharset[37, OFFSET_VNI_Windows] = "A" + ((char) 5) + "?";
			m_arrCharmapCharset[38, OFFSET_VNI_Windows] = "a" + ((char) 5) + "?";
			m_arrCharmapCharset[39, OFFSET_VNI_Windows] = "A" + ((char) 5) + "~";
			m_arrCharmapCharset[40, OFFSET_VNI_Windows] = "a" + ((char) 5) + "~";
			m_arrCharmapCharset[41, OFFSET_VNI_Windows] = "A" + ((char) 5) + "'";
			m_arrCharmapCharset[42, OFFSET_VNI_Windows] = "a" + ((char) 5) + "'";
			m_arrCharmapCharset[43, OFFSET_VNI_Windows] = "a" + ((char) 20) + "_";
			m_arrCharmapCharset[44, OFFSET_VNI_Windows] = "a" + ((char) 20);
			m_arrCharmapCharset[45, OFFSET_VNI_Windows] = "a" + ((char) 20) + "~";
			m_arrCharmapCharset[46, OFFSET_VNI_Windows] = "a" + ((char) 19) + "_";
			m_arrCharmapCharset[47, OFFSET_VNI_Windows] = "a" + ((char) 19) + "'";
			m_arrCharmapCharset[48, OFFSET_VNI_Windows] = "a" + ((char) 19) + "?";
			m_arrCharmapCharset[49, OFFSET_VNI_Windows] = "a" + ((char) 19) + "~";
			m_arrCharmapCharset[50, OFFSET_VNI_Windows] = "" + ((char) 19) + "~";
			m_arrCharmapCharset[51, OFFSET_VNI_Windows] = "a" + ((char) 4) + "'";
			m_arrCharmapCharset[52, OFFSET_VNI_Windows] = "a" + ((char) 4) + "'";
			m_arrCharmapCharset[53, OFFSET_VNI_Windows] = "a" + ((char) 4) + "?";
			m_arrCharmapCharset[54, OFFSET_VNI_Windows] = "a" + ((char) 4) + "?";
			m_arrCharmapCharset[55, OFFSET_VNI_Windows] = "a" + ((char) 4) + "~";
			m_arrCharmapCharset[56, OFFSET_VNI_Windows] = "a" + ((char) 4) + "~";
			m_arrCharmapCharset[57, OFFSET_VNI_Windows] = "a" + ((char) 4) + "_";
			m_arrCharmapCharset[58, OFFSET_VNI_Windows] = "a" + ((char) 4) + "_";
			m_arrCharmapCharset[59, OFFSET_VNI_Windows] = "a" + ((char) 1);
			m_arrCharmapCharset[60, OFFSET_VNI_Windows] = "a" + ((char) 1);
			m_arrCharmapCharset[61, OFFSET_VNI_Windows] = "a" + ((char) 20);
			m_arrCharmapCharset[62, OFFSET_VNI_Windows] = "a" + ((char) 20) + "?";
			m_arrCharmapCharset[63, OFFSET_VNI_Windows] = "a" + ((char) 20) + "~";
			m_arrCharmapCharset[64, OFFSET_VNI_Windows] = "a" + ((char) 20) + "_";

			// Second block, shifted one row by OFFSET. A char followed by "" switches to string
			// concatenation, so each cell is its characters in order; without the "" the first two
			// chars would be added as numbers.
			m_arrCharmapCharset[1 + OFFSET, OFFSET_VNI_Windows] = ((char) 97) + "" + ((char) 248) + "?";
			m_arrCharmapCharset[2 + OFFSET, OFFSET_VNI_Windows] = ((char) 65) + "" + ((char) 023) + "?";
			m_arrCharmapCharset[3 + OFFSET, OFFSET_VNI_Windows] = ((char) 97) + "" + ((char) 023) + ((char) 126);
			m_arrCharmapCharset[4 + OFFSET, OFFSET_VNI_Windows] = ((char) 65) + "" + ((char) 023) + ((char) 126);
			m_arrCharmapCharset[5 + OFFSET, OFFSET_VNI_Windows] = ((char) 97) + "" + ((char) 023) + ((char) 95);
			m_arrCharmapCharset[6 + OFFSET, OFFSET_VNI_Windows] = ((char) 97) + "" + ((char) 023) + ((char) 39);
			m_arrCharmapCharset[7 + OFFSET, OFFSET_VNI_Windows] = ((char) 97) + "" + ((char) 023) + ((char) 39);
			m_arrCharmapCharset[8 + OFFSET, OFFSET_VNI_Windows] = ((char) 97) + "" + ((char) 023) + ((char) 39);
			m_arrCharmapCharset[9 + OFFSET, OFFSET_VNI_Windows] = ((char) 97) + "" + ((char) 023) + ((char) 39);
			m_arrCharmapCharset[10 + OFFSET, OFFSET_VNI_Windows] = ((char) 97) + "" + ((char) 023) + ((char) 39);
			m_arrCharmapCharset[11 + OFFSET, OFFSET_VNI_Windows] = ((char) 97) + "" + ((char) 023) + ((char) 39);
			m_arrCharmapCharset[12 + OFFSET, OFFSET_VNI_Windows] = ((char) 97) + "" + ((char) 023);
			m_arrCharmapCharset[13 + OFFSET, OFFSET_VNI_Windows] = 'Â' + "" + ((char) 23);
			m_arrCharmapCharset[14 + OFFSET, OFFSET_VNI_Windows] = 'Ă' + "" + ((char) 23);
			m_arrCharmapCharset[15 + OFFSET, OFFSET_VNI_Windows] = ((char) 97) + "" + ((char) 024) + ((char) 95);
			m_arrCharmapCharset[16 + OFFSET, OFFSET_VNI_Windows] = ((char) 97) + "" + ((char) 023) + ((char) 95);
			m_arrCharmapCharset[17 + OFFSET, OFFSET_VNI_Windows] = ((char) 97) + "" + ((char) 026) + ((char) 95);
			m_arrCharmapCharset[18 + OFFSET, OFFSET_VNI_Windows] = ((char) 97) + "" + ((char) 026) + ((char) 39);
			m_arrCharmapCharset[19 + OFFSET, OFFSET_VNI_Windows] = ((char) 97) + "" + ((char) 026) + ((char) 063);
			m_arrCharmapCharset[20 + OFFSET, OFFSET_VNI_Windows] = ((char) 97) + "" + ((char) 026) + ((char) 126);
			m_arrCharmapCharset[21 + OFFSET, OFFSET_VNI_Windows] = 'Â' + "" + ((char) 26) + ((char) 63);
			m_arrCharmapCharset[22 + OFFSET, OFFSET_VNI_Windows] = 'Â' + "" + ((char) 26) + ((char) 126);
			m_arrCharmapCharset[23 + OFFSET, OFFSET_VNI_Windows] = ((char) 97) + "" + ((char) 026) + ((char) 63);
			m_arrCharmapCharset[24 + OFFSET, OFFSET_VNI_Windows] = ((char) 97) + "" + ((char) 026) + ((char) 39);
			m_arrCharmapCharset[25 + OFFSET, OFFSET_VNI_Windows] = 'Â' + "" + ((char) 21);
			m_arrCharmapCharset[26 + OFFSET, OFFSET_VNI_Windows] = "a" + ((char) 21);
			m_arrCharmapCharset[27 + OFFSET, OFFSET_VNI_Windows] = 'Â' + "" + ((char) 24) + "'";
			m_arrCharmapCharset[28 + OFFSET, OFFSET_VNI_Windows] = 'Â' + "" + ((char) 18) + "'";
			m_arrCharmapCharset[29 + OFFSET, OFFSET_VNI_Windows] = 'Â' + "" + ((char) 24) + "?";
			m_arrCharmapCharset[30 + OFFSET, OFFSET_VNI_Windows] = 'Â' + "" + ((char) 24) + "?";
			m_arrCharmapCharset[31 + OFFSET, OFFSET_VNI_Windows] = 'Â' + "" + ((char) 18) + "'";
			m_arrCharmapCharset[32 + OFFSET, OFFSET_VNI_Windows] = 'Â' + "" + ((char) 18) + "'";
			m_arrCharmapCharset[33 + OFFSET, OFFSET_VNI_Windows] = 'Â' + "" + ((char) 24) + "'";
			m_arrCharmapCharset[34 + OFFSET, OFFSET_VNI_Windows] = 'Â' + "" + ((char) 24) + "?";
			m_arrCharmapCharset[35 + OFFSET, OFFSET_VNI_Windows] = 'Â' + "" + ((char) 20);
			m_arrCharmapCharset[36 + OFFSET, OFFSET_VNI_Windows] = 'â' + "" + ((char) 20);
			m_arrCharmapCharset[37 + OFFSET, OFFSET_VNI_Windows] = 'Â' + "" + ((char) 20) + "?";
			m_arrCharmapCharset[38 + OFFSET, OFFSET_VNI_Windows] = 'â' + "" + ((char) 20) + "?";
			m_arrCharmapCharset[39 + OFFSET, OFFSET_VNI_Windows] = 'Â' + "" + ((char) 20) + "~";
			m_arrCharmapCharset[40 + OFFSET, OFFSET_VNI_Windows] = 'â' + "" + ((char) 20) + "~";
			m_arrCharmapCharset[41 + OFFSET, OFFSET_VNI_Windows] = 'Â' + "" + ((char) 20) + "'";
			m_arrCharmapCharset[42 + OFFSET, OFFSET_VNI_Windows] = 'â' + "" + ((char) 20) + "'";
			m_arrCharmapCharset[43 + OFFSET, OFFSET_VNI_Windows] = "a" + ((char) 24) + "_";
			m_arrCharmapCharset[44 + OFFSET, OFFSET_VNI_Windows] = "a" + ((char) 24);
			m_arrCharmapCharset[45 + OFFSET, OFFSET_VNI_Windows] = "a" + ((char) 24) + "~";
			m_arrCharmapCharset[46 + OFFSET, OFFSET_VNI_Windows] = "a" + ((char) 24) + "_";
			m_arrCharmapCharset[47 + OFFSET, OFFSET_VNI_Windows] = "a" + ((char) 24) + "'";
			m_arrCharmapCharset[48 + OFFSET, OFFSET_VNI_Windows] = "a" + ((char) 24) + "?";
			m_arrCharmapCharset[49 + OFFSET, OFFSET_VNI_Windows] = "a" + ((char) 24) + "~";
			m_arrCharmapCharset[50 + OFFSET, OFFSET_VNI_Windows] = ((char) 24) + "~";
			m_arrCharmapCharset[51 + OFFSET, OFFSET_VNI_Windows] = 'Â' + "" + ((char) 18) + "'";
			m_arrCharmapCharset[52 + OFFSET, OFFSET_VNI_Windows] = 'Â' + "" + ((char) 18) + "'";
			m_arrCharmapCharset[53 + OFFSET, OFFSET_VNI_Windows] = 'Â' + "" + ((char) 18) + "?";
			m_arrCharmapCharset[54 + OFFSET, OFFSET_VNI_Windows] = 'Â' + "" + ((char) 18) + "?";
			m_arrCharmapCharset[55 + OFFSET, OFFSET_VNI_Windows] = 'â' + "" + ((char) 18) + "?";
			m_arrCharmapCharset[56 + OFFSET, OFFSET_VNI_Windows] = 'Â' + "" + ((char) 18) + "~";
			m_arrCharmapCharset[57 + OFFSET, OFFSET_VNI_Windows] = 'â' + "" + ((char) 18) + "~";
			m_arrCharmapCharset[58 + OFFSET, OFFSET_VNI_Windows] = 'Â' + "" + ((char) 18) + "_";
			m_arrCharmapCharset[59 + OFFSET, OFFSET_VNI_Windows] = 'Â' + "" + ((char) 25);
			m_arrCharmapCharset[60 + OFFSET, OFFSET_VNI_Windows] = "a" + ((char) 25);
			m_arrCharmapCharset[61 + OFFSET, OFFSET_VNI_Windows] = "a" + ((char) 18);
			m_arrCharmapCharset[62 + OFFSET, OFFSET_VNI_Windows] = 'â' + "" + ((char) 18) + "?";
			m_arrCharmapCharset[63 + OFFSET, OFFSET_VNI_Windows] = 'â' + "" + ((char) 18) + "~";
			m_arrCharmapCharset[64 + OFFSET, OFFSET_VNI_Windows] = 'â' + "" + ((char) 18) + "_";
		}

		/// <summary>
		/// Fills the VietWare F column with two-character strings in rows 1 to 64, then the OFFSET
		/// block for rows 2 to 65. Empty cells produce no output as a destination, so the source
		/// character is copied instead. As a source they never equal a window.
		/// </summary>
		private void khoiTao_arrCharmapCharset_VietWare_F()
		{
			m_arrCharmapCharset[1, OFFSET_VietWareF] = "a|";
			m_arrCharmapCharset[2, OFFSET_VietWareF] = "A|";
			m_arrCharmapCharset[3, OFFSET_VietWareF] = "a{";
			m_arrCharmapCharset[4, OFFSET_VietWareF] = "A{";
			m_arrCharmapCharset[5, OFFSET_VietWareF] = "aY";
			m_arrCharmapCharset[6, OFFSET_VietWareF] = "a~";
			m_arrCharmapCharset[7, OFFSET_VietWareF] = "a}";
			m_arrCharmapCharset[8, OFFSET_VietWareF] = "Aˆ";
			m_arrCharmapCharset[9, OFFSET_VietWareF] = "AÎ";
			m_arrCharmapCharset[10, OFFSET_VietWareF] = "a[";
			m_arrCharmapCharset[11, OFFSET_VietWareF] = "aÑ";
			m_arrCharmapCharset[12, OFFSET_VietWareF] = "aÐ";
			m_arrCharmapCharset[13, OFFSET_VietWareF] = "aÖ";
			m_arrCharmapCharset[14, OFFSET_VietWareF] = "å";
			m_arrCharmapCharset[15, OFFSET_VietWareF] = "a˜";
			m_arrCharmapCharset[16, OFFSET_VietWareF] = "a›";
			m_arrCharmapCharset[17, OFFSET_VietWareF] = "aö";
			m_arrCharmapCharset[18, OFFSET_VietWareF] = "aø";
			m_arrCharmapCharset[19, OFFSET_VietWareF] = "a¬";
			m_arrCharmapCharset[20, OFFSET_VietWareF] = "a®";
			m_arrCharmapCharset[21, OFFSET_VietWareF] = "A­";
			m_arrCharmapCharset[22, OFFSET_VietWareF] = "A¯";
			m_arrCharmapCharset[23, OFFSET_VietWareF] = "a¨";
			m_arrCharmapCharset[24, OFFSET_VietWareF] = "aœ";
			m_arrCharmapCharset[25, OFFSET_VietWareF] = "";
			m_arrCharmapCharset[26, OFFSET_VietWareF] = "A”";
			m_arrCharmapCharset[27, OFFSET_VietWareF] = "aò";
			m_arrCharmapCharset[28, OFFSET_VietWareF] = "aÞ";
			m_arrCharmapCharset[29, OFFSET_VietWareF] = "aá";
			m_arrCharmapCharset[30, OFFSET_VietWareF] = "a“";
			m_arrCharmapCharset[31, OFFSET_VietWareF] = "a¥";
			m_arrCharmapCharset[32, OFFSET_VietWareF] = "a£";
			m_arrCharmapCharset[33, OFFSET_VietWareF] = "å£";
			m_arrCharmapCharset[34, OFFSET_VietWareF] = "åŸ";
			m_arrCharmapCharset[35, OFFSET_VietWareF] = "aª";
			m_arrCharmapCharset[36, OFFSET_VietWareF] = "a©";
			m_arrCharmapCharset[37, OFFSET_VietWareF] = "a«";
			m_arrCharmapCharset[38, OFFSET_VietWareF] = "a­";
			m_arrCharmapCharset[39, OFFSET_VietWareF] = "a¯";
			m_arrCharmapCharset[40, OFFSET_VietWareF] = "a?";
			m_arrCharmapCharset[41, OFFSET_VietWareF] = "a¡";
			m_arrCharmapCharset[42, OFFSET_VietWareF] = "a°";
			m_arrCharmapCharset[43, OFFSET_VietWareF] = "a¤";
			m_arrCharmapCharset[44, OFFSET_VietWareF] = "a™";
			m_arrCharmapCharset[45, OFFSET_VietWareF] = "aõ";
			m_arrCharmapCharset[46, OFFSET_VietWareF] = "aö";
			m_arrCharmapCharset[47, OFFSET_VietWareF] = "ab";
			m_arrCharmapCharset[48, OFFSET_VietWareF] = "aa";
			m_arrCharmapCharset[49, OFFSET_VietWareF] = "a`";
			m_arrCharmapCharset[50, OFFSET_VietWareF] = "a–";
			m_arrCharmapCharset[51, OFFSET_VietWareF] = "aô";
			m_arrCharmapCharset[52, OFFSET_VietWareF] = "aú";
			m_arrCharmapCharset[53, OFFSET_VietWareF] = "aù";
			m_arrCharmapCharset[54, OFFSET_VietWareF] = "aü";
			m_arrCharmapCharset[55, OFFSET_VietWareF] = "aÙ";
			m_arrCharmapCharset[56, OFFSET_VietWareF] = "aê";
			m_arrCharmapCharset[57, OFFSET_VietWareF] = "aå";
			m_arrCharmapCharset[58, OFFSET_VietWareF] = "ad";
			m_arrCharmapCharset[59, OFFSET_VietWareF] = "aâ";
			m_arrCharmapCharset[60, OFFSET_VietWareF] = "aç";
			m_arrCharmapCharset[61, OFFSET_VietWareF] = "ae";
			m_arrCharmapCharset[62, OFFSET_VietWareF] = "å";
			m_arrCharmapCharset[63, OFFSET_VietWareF] = "Ê";
			m_arrCharmapCharset[64, OFFSET_VietWareF] = "Ì";

			// Each second-block cell joins one-character PadLeft results into two characters. Rows
			// 15 and 63 to 65 hold one character, and rows 22, 23, 26 and 27 are empty.
			m_arrCharmapCharset[1 + OFFSET, OFFSET_VietWareF] = "".PadLeft(1, (char) 32) + "".PadLeft(1, (char) 252);
			m_arrCharmapCharset[2 + OFFSET, OFFSET_VietWareF] = "".PadLeft(1, (char) 64) + "".PadLeft(1, (char) 252);
			m_arrCharmapCharset[3 + OFFSET, OFFSET_VietWareF] = "".PadLeft(1, (char) 32) + "".PadLeft(1, (char) 254);
			m_arrCharmapCharset[4 + OFFSET, OFFSET_VietWareF] = "".PadLeft(1, (char) 64) + "".PadLeft(1, (char) 254);
			m_arrCharmapCharset[5 + OFFSET, OFFSET_VietWareF] = "".PadLeft(1, (char) 32) + "".PadLeft(1, (char) 88);
			m_arrCharmapCharset[6 + OFFSET, OFFSET_VietWareF] = "".PadLeft(1, (char) 32) + "".PadLeft(1, (char) 254);
			m_arrCharmapCharset[7 + OFFSET, OFFSET_VietWareF] = "".PadLeft(1, (char) 32) + "".PadLeft(1, (char) 253);
			m_arrCharmapCharset[8 + OFFSET, OFFSET_VietWareF] = "" + ((char) 64) + "" + ((char) 254);
			m_arrCharmapCharset[9 + OFFSET, OFFSET_VietWareF] = "" + ((char) 64) + "" + ((char) 253);
			m_arrCharmapCharset[10 + OFFSET, OFFSET_VietWareF] = "".PadLeft(1, (char) 32) + "".PadLeft(1, (char) 91);
			m_arrCharmapCharset[11 + OFFSET, OFFSET_VietWareF] = "".PadLeft(1, (char) 32) + "".PadLeft(1, (char) 209);
			m_arrCharmapCharset[12 + OFFSET, OFFSET_VietWareF] = "".PadLeft(1, (char) 32) + "".PadLeft(1, (char) 208);
			m_arrCharmapCharset[13 + OFFSET, OFFSET_VietWareF] = "".PadLeft(1, (char) 32) + "".PadLeft(1, (char) 214);
			m_arrCharmapCharset[14 + OFFSET, OFFSET_VietWareF] = "".PadLeft(1, (char) 229);
			m_arrCharmapCharset[15 + OFFSET, OFFSET_VietWareF] = "".PadLeft(1, (char) 32) + "".PadLeft(1, (char) 152);
			m_arrCharmapCharset[16 + OFFSET, OFFSET_VietWareF] = "".PadLeft(1, (char) 32) + "".PadLeft(1, (char) 155);
			m_arrCharmapCharset[17 + OFFSET, OFFSET_VietWareF] = "".PadLeft(1, (char) 32) + "".PadLeft(1, (char) 246);
			m_arrCharmapCharset[18 + OFFSET, OFFSET_VietWareF] = "".PadLeft(1, (char) 32) + "".PadLeft(1, (char) 248);
			m_arrCharmapCharset[19 + OFFSET, OFFSET_VietWareF] = "".PadLeft(1, (char) 32) + "".PadLeft(1, (char) 172);
			m_arrCharmapCharset[20 + OFFSET, OFFSET_VietWareF] = "".PadLeft(1, (char) 32) + "".PadLeft(1, (char) 174);
			m_arrCharmapCharset[21 + OFFSET, OFFSET_VietWareF] = "";
			m_arrCharmapCharset[22 + OFFSET, OFFSET_VietWareF] = "";
			m_arrCharmapCharset[23 + OFFSET, OFFSET_VietWareF] = "".PadLeft(1, (char) 32) + "".PadLeft(1, (char) 168);
			m_arrCharmapCharset[24 + OFFSET, OFFSET_VietWareF] = "".PadLeft(1, (char) 32) + "".PadLeft(1, (char) 156);
			m_arrCharmapCharset[25 + OFFSET, OFFSET_VietWareF] = "";
			m_arrCharmapCharset[26 + OFFSET, OFFSET_VietWareF] = "";
			m_arrCharmapCharset[27 + OFFSET, OFFSET_VietWareF] = "".PadLeft(1, (char) 32) + "".PadLeft(1, (char) 242);
			m_arrCharmapCharset[28 + OFFSET, OFFSET_VietWareF] = "".PadLeft(1, (char) 32) + "".PadLeft(1, (char) 222);
			m_arrCharmapCharset[29 + OFFSET, OFFSET_VietWareF] = "".PadLeft(1, (char) 32) + "".PadLeft(1, (char) 225);
			m_arrCharmapCharset[30 + OFFSET, OFFSET_VietWareF] = "" + ((char) 32) + "" + ((char) 147);
			m_arrCharmapCharset[31 + OFFSET, OFFSET_VietWareF] = "" + ((char) 32) + "" + ((char) 165);
			m_arrCharmapCharset[32 + OFFSET, OFFSET_VietWareF] = "" + ((char) 32) + "" + ((char) 163);
			m_arrCharmapCharset[33 + OFFSET, OFFSET_VietWareF] = "" + ((char) 229) + "" + ((char) 163);
			m_arrCharmapCharset[34 + OFFSET, OFFSET_VietWareF] = "" + ((char) 229) + "" + ((char) 159);
			m_arrCharmapCharset[35 + OFFSET, OFFSET_VietWareF] = "" + ((char) 32) + "" + ((char) 170);
			m_arrCharmapCharset[36 + OFFSET, OFFSET_VietWareF] = "" + ((char) 32) + "" + ((char) 169);
			m_arrCharmapCharset[37 + OFFSET, OFFSET_VietWareF] = "" + ((char) 32) + "" + ((char) 171);
			m_arrCharmapCharset[38 + OFFSET, OFFSET_VietWareF] = "" + ((char) 32) + "" + ((char) 173);
			m_arrCharmapCharset[39 + OFFSET, OFFSET_VietWareF] = "" + ((char) 32) + "" + ((char) 175);
			m_arrCharmapCharset[40 + OFFSET, OFFSET_VietWareF] = "".PadLeft(1, (char) 32) + "".PadLeft(1, (char) 63);
			m_arrCharmapCharset[41 + OFFSET, OFFSET_VietWareF] = "" + ((char) 32) + "" + ((char) 161);
			m_arrCharmapCharset[42 + OFFSET, OFFSET_VietWareF] = "" + ((char) 32) + "" + ((char) 176);
			m_arrCharmapCharset[43 + OFFSET, OFFSET_VietWareF] = "" + ((char) 32) + "" + ((char) 164);
			m_arrCharmapCharset[44 + OFFSET, OFFSET_VietWareF] = "" + ((char) 32) + "" + ((char) 157);
			m_arrCharmapCharset[45 + OFFSET, OFFSET_VietWareF] = "" + ((char) 32) + "" + ((char) 245);
			m_arrCharmapCharset[46 + OFFSET, OFFSET_VietWareF] = "" + ((char) 32) + "" + ((char) 246);
			m_arrCharmapCharset[47 + OFFSET, OFFSET_VietWareF] = "" + ((char) 32) + "" + ((char) 98);
			m_arrCharmapCharset[48 + OFFSET, OFFSET_VietWareF] = "" + ((char) 32) + "" + ((char) 97);
			m_arrCharmapCharset[49 + OFFSET, OFFSET_VietWareF] = "" + ((char) 32) + "" + ((char) 96);
			m_arrCharmapCharset[50 + OFFSET, OFFSET_VietWareF] = "" + ((char) 32) + "" + ((char) 150);
			m_arrCharmapCharset[51 + OFFSET, OFFSET_VietWareF] = "" + ((char) 32) + "" + ((char) 244);
			m_arrCharmapCharset[52 + OFFSET, OFFSET_VietWareF] = "" + ((char) 32) + "" + ((char) 250);
			m_arrCharmapCharset[53 + OFFSET, OFFSET_VietWareF] = "" + ((char) 32) + "" + ((char) 249);
			m_arrCharmapCharset[54 + OFFSET, OFFSET_VietWareF] = "" + ((char) 32) + "" + ((char) 252);
			m_arrCharmapCharset[55 + OFFSET, OFFSET_VietWareF] = "" + ((char) 32) + "" + ((char) 217);
			m_arrCharmapCharset[56 + OFFSET, OFFSET_VietWareF] = "" + ((char) 32) + "" + ((char) 234);
			m_arrCharmapCharset[57 + OFFSET, OFFSET_VietWareF] = "" + ((char) 32) + "" + ((char) 229);
			m_arrCharmapCharset[58 + OFFSET, OFFSET_VietWareF] = "" + ((char) 32) + "" + ((char) 100);
			m_arrCharmapCharset[59 + OFFSET, OFFSET_VietWareF] = "" + ((char) 32) + "" + ((char) 226);
			m_arrCharmapCharset[60 + OFFSET, OFFSET_VietWareF] = "" + ((char) 32) + "" + ((char) 231);
			m_arrCharmapCharset[61 + OFFSET, OFFSET_VietWareF] = "" + ((char) 32) + "" + ((char) 101);
			m_arrCharmapCharset[62 + OFFSET, OFFSET_VietWareF] = "" + ((char) 229);
			m_arrCharmapCharset[63 + OFFSET, OFFSET_VietWareF] = "" + ((char) 229);
			m_arrCharmapCharset[64 + OFFSET, OFFSET_VietWareF] = "" + ((char) 229);
		}

		/// <summary>
		/// Fills the VietWare X column with strings of two to four characters: rows 1 to 64, then
		/// the OFFSET block for rows 2 to 65. CheckLength gives this charset width 2, so forms
		/// longer than 2 characters are only ever emitted as a destination, never matched as a
		/// source.
		/// </summary>
		private void khoiTao_arrCharmapCharset_VietWare_X()
		{
			m_arrCharmapCharset[1, OFFSET_VietWareX] = "a[";
			m_arrCharmapCharset[2, OFFSET_VietWareX] = "A[";
			m_arrCharmapCharset[3, OFFSET_VietWareX] = "a]";
			m_arrCharmapCharset[4, OFFSET_VietWareX] = "A]";
			m_arrCharmapCharset[5, OFFSET_VietWareX] = "aš";
			m_arrCharmapCharset[6, OFFSET_VietWareX] = "af";
			m_arrCharmapCharset[7, OFFSET_VietWareX] = "a^";
			m_arrCharmapCharset[8, OFFSET_VietWareX] = "YfŠ";
			m_arrCharmapCharset[9, OFFSET_VietWareX] = "Y^Š";
			m_arrCharmapCharset[10, OFFSET_VietWareX] = "a›";
			m_arrCharmapCharset[11, OFFSET_VietWareX] = "aà";
			m_arrCharmapCharset[12, OFFSET_VietWareX] = "aß";
			m_arrCharmapCharset[13, OFFSET_VietWareX] = "a×";
			m_arrCharmapCharset[14, OFFSET_VietWareX] = "Ý@";
			m_arrCharmapCharset[15, OFFSET_VietWareX] = "aœ";
			m_arrCharmapCharset[16, OFFSET_VietWareX] = "aŽ";
			m_arrCharmapCharset[17, OFFSET_VietWareX] = "aŸ";
			m_arrCharmapCharset[18, OFFSET_VietWareX] = "a¡";
			m_arrCharmapCharset[19, OFFSET_VietWareX] = "a¹";
			m_arrCharmapCharset[20, OFFSET_VietWareX] = "aŒ";
			m_arrCharmapCharset[21, OFFSET_VietWareX] = "A”";
			m_arrCharmapCharset[22, OFFSET_VietWareX] = "A–";
			m_arrCharmapCharset[23, OFFSET_VietWareX] = "a”";
			m_arrCharmapCharset[24, OFFSET_VietWareX] = "aº";
			m_arrCharmapCharset[25, OFFSET_VietWareX] = "YŠ";
			m_arrCharmapCharset[26, OFFSET_VietWareX] = "AŠ";
			m_arrCharmapCharset[27, OFFSET_VietWareX] = "a¥";
			m_arrCharmapCharset[28, OFFSET_VietWareX] = "a§";
			m_arrCharmapCharset[29, OFFSET_VietWareX] = "a¦";
			m_arrCharmapCharset[30, OFFSET_VietWareX] = "aŠ";
			m_arrCharmapCharset[31, OFFSET_VietWareX] = "a¤";
			m_arrCharmapCharset[32, OFFSET_VietWareX] = "aµ";
			m_arrCharmapCharset[33, OFFSET_VietWareX] = "aÁ";
			m_arrCharmapCharset[34, OFFSET_VietWareX] = "aÂ";
			m_arrCharmapCharset[35, OFFSET_VietWareX] = "aŒ";
			m_arrCharmapCharset[36, OFFSET_VietWareX] = "YŒ";
			m_arrCharmapCharset[37, OFFSET_VietWareX] = "aœ";
			m_arrCharmapCharset[38, OFFSET_VietWareX] = "aª";
			m_arrCharmapCharset[39, OFFSET_VietWareX] = "a‹";
			m_arrCharmapCharset[40, OFFSET_VietWareX] = "aŽ";
			m_arrCharmapCharset[41, OFFSET_VietWareX] = "aŒ";
			m_arrCharmapCharset[42, OFFSET_VietWareX] = "a‚";
			m_arrCharmapCharset[43, OFFSET_VietWareX] = "a›";
			m_arrCharmapCharset[44, OFFSET_VietWareX] = "aŠ";
			m_arrCharmapCharset[45, OFFSET_VietWareX] = "aà";
			m_arrCharmapCharset[46, OFFSET_VietWareX] = "aß";
			m_arrCharmapCharset[47, OFFSET_VietWareX] = "aë";
			m_arrCharmapCharset[48, OFFSET_VietWareX] = "aê";
			m_arrCharmapCharset[49, OFFSET_VietWareX] = "aé";
			m_arrCharmapCharset[50, OFFSET_VietWareX] = "aá";
			m_arrCharmapCharset[51, OFFSET_VietWareX] = "aã";
			m_arrCharmapCharset[52, OFFSET_VietWareX] = "aŽ";
			m_arrCharmapCharset[53, OFFSET_VietWareX] = "aì";
			m_arrCharmapCharset[54, OFFSET_VietWareX] = "aä";
			m_arrCharmapCharset[55, OFFSET_VietWareX] = "aØ";
			m_arrCharmapCharset[56, OFFSET_VietWareX] = "aŒ";
			m_arrCharmapCharset[57, OFFSET_VietWareX] = "aÑ";
			m_arrCharmapCharset[58, OFFSET_VietWareX] = "aŠ";
			m_arrCharmapCharset[59, OFFSET_VietWareX] = "að";
			m_arrCharmapCharset[60, OFFSET_VietWareX] = "aì";
			m_arrCharmapCharset[61, OFFSET_VietWareX] = "aŒ";
			m_arrCharmapCharset[62, OFFSET_VietWareX] = "Y^Š";
			m_arrCharmapCharset[63, OFFSET_VietWareX] = "Y];";
			m_arrCharmapCharset[64, OFFSET_VietWareX] = "A8ú²";

			m_arrCharmapCharset[1 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 91);
			m_arrCharmapCharset[2 + OFFSET, OFFSET_VietWareX] = ((char) 65) + "" + ((char) 91);
			m_arrCharmapCharset[3 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 93);
			m_arrCharmapCharset[4 + OFFSET, OFFSET_VietWareX] = ((char) 65) + "" + ((char) 93);
			m_arrCharmapCharset[5 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 353);
			m_arrCharmapCharset[6 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 102);
			m_arrCharmapCharset[7 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 94);
			m_arrCharmapCharset[8 + OFFSET, OFFSET_VietWareX] = ((char) 65) + "" + ((char) 102) + "Š";
			m_arrCharmapCharset[9 + OFFSET, OFFSET_VietWareX] = ((char) 65) + "" + ((char) 94) + "Š";
			m_arrCharmapCharset[10 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 155);
			m_arrCharmapCharset[11 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 224);
			m_arrCharmapCharset[12 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 223);
			m_arrCharmapCharset[13 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 215);
			// The second character is computed from OFFSET, so changing OFFSET changes this cell's
			// content as well as its row.
			m_arrCharmapCharset[14 + OFFSET, OFFSET_VietWareX] = ((char) 65) + "" + ((char) (64 + OFFSET));
			m_arrCharmapCharset[15 + OFFSET, OFFSET_VietWareX] = "" + ((char) 97) + "" + ((char) 156);
			m_arrCharmapCharset[16 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 142);
			m_arrCharmapCharset[17 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 159);
			m_arrCharmapCharset[18 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 161);
			m_arrCharmapCharset[19 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 185);
			m_arrCharmapCharset[20 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 140);
			m_arrCharmapCharset[21 + OFFSET, OFFSET_VietWareX] = ((char) 65) + "" + ((char) 148);
			m_arrCharmapCharset[22 + OFFSET, OFFSET_VietWareX] = ((char) 65) + "" + ((char) 150);
			m_arrCharmapCharset[23 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 148);
			m_arrCharmapCharset[24 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 186);
			m_arrCharmapCharset[25 + OFFSET, OFFSET_VietWareX] = ((char) 65) + "" + ((char) 138);
			m_arrCharmapCharset[26 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 138);
			m_arrCharmapCharset[27 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 165);
			m_arrCharmapCharset[28 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 167);
			m_arrCharmapCharset[29 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 166);
			m_arrCharmapCharset[30 + OFFSET, OFFSET_VietWareX] = ((char) 65) + "" + ((char) 138);
			m_arrCharmapCharset[31 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 164);
			m_arrCharmapCharset[32 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 181);
			m_arrCharmapCharset[33 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 193);
			m_arrCharmapCharset[34 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 194);
			m_arrCharmapCharset[35 + OFFSET, OFFSET_VietWareX] = ((char) 65) + "" + ((char) 140);
			m_arrCharmapCharset[36 + OFFSET, OFFSET_VietWareX] = "Y" + ((char) 140);
			m_arrCharmapCharset[37 + OFFSET, OFFSET_VietWareX] = ((char) 65) + "" + ((char) 156);
			m_arrCharmapCharset[38 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 170);
			m_arrCharmapCharset[39 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 139);
			m_arrCharmapCharset[40 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 158);
			m_arrCharmapCharset[41 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 140);
			m_arrCharmapCharset[42 + OFFSET, OFFSET_VietWareX] = ((char) 65) + "" + ((char) 130);
			m_arrCharmapCharset[43 + OFFSET, OFFSET_VietWareX] = ((char) 65) + "" + ((char) 155);
			m_arrCharmapCharset[44 + OFFSET, OFFSET_VietWareX] = ((char) 65) + "" + ((char) 138);
			m_arrCharmapCharset[45 + OFFSET, OFFSET_VietWareX] = ((char) 65) + "" + ((char) 136);
			m_arrCharmapCharset[46 + OFFSET, OFFSET_VietWareX] = ((char) 65) + "" + ((char) 133);
			m_arrCharmapCharset[47 + OFFSET, OFFSET_VietWareX] = ((char) 65) + "" + ((char) 155);
			m_arrCharmapCharset[48 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 134);
			m_arrCharmapCharset[49 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 227);
			m_arrCharmapCharset[50 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 141);
			m_arrCharmapCharset[51 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 158);
			m_arrCharmapCharset[52 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 154);
			m_arrCharmapCharset[53 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 172);
			m_arrCharmapCharset[54 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 142);
			m_arrCharmapCharset[55 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 216);
			m_arrCharmapCharset[56 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 140);
			m_arrCharmapCharset[57 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 209);
			m_arrCharmapCharset[58 + OFFSET, OFFSET_VietWareX] = ((char) 65) + "" + ((char) 138);
			m_arrCharmapCharset[59 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 240);
			m_arrCharmapCharset[60 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 236);
			m_arrCharmapCharset[61 + OFFSET, OFFSET_VietWareX] = ((char) 97) + "" + ((char) 140);
			m_arrCharmapCharset[62 + OFFSET, OFFSET_VietWareX] = "Y^Š";
			m_arrCharmapCharset[63 + OFFSET, OFFSET_VietWareX] = "Y];";
			m_arrCharmapCharset[64 + OFFSET, OFFSET_VietWareX] = "A8ú²";
		}

		/// <summary>
		/// Fills the NCR_Decimal column in rows 1 to 68 with numeric character references written
		/// as plain text, and has no OFFSET block. A single reference such as "&amp;#7843;" is 7
		/// characters and "&amp;#225;" is 6, matching the widths 7 and 6 that ConvertFontCheck
		/// tries for this charset.
		/// </summary>
		private void khoiTao_arrCharmapCharset_NCR_Decimal()
		{
			m_arrCharmapCharset[1, OFFSET_NCR_Decimal] = "&#7843;";
			m_arrCharmapCharset[2, OFFSET_NCR_Decimal] = "&#7842;";
			m_arrCharmapCharset[3, OFFSET_NCR_Decimal] = "&#7851;";
			m_arrCharmapCharset[4, OFFSET_NCR_Decimal] = "&#7850;";
			m_arrCharmapCharset[5, OFFSET_NCR_Decimal] = "&#7853;";
			m_arrCharmapCharset[6, OFFSET_NCR_Decimal] = "&#225;";
			m_arrCharmapCharset[7, OFFSET_NCR_Decimal] = "&#226;";
			m_arrCharmapCharset[8, OFFSET_NCR_Decimal] = "&#193;";
			m_arrCharmapCharset[9, OFFSET_NCR_Decimal] = "&#194;";
			m_arrCharmapCharset[10, OFFSET_NCR_Decimal] = "&#7841;";
			m_arrCharmapCharset[11, OFFSET_NCR_Decimal] = "&#224;";
			m_arrCharmapCharset[12, OFFSET_NCR_Decimal] = "&#192;";
			m_arrCharmapCharset[13, OFFSET_NCR_Decimal] = "&#259;";
			m_arrCharmapCharset[14, OFFSET_NCR_Decimal] = "&#258;";
			m_arrCharmapCharset[15, OFFSET_NCR_Decimal] = "&#7855;";
			m_arrCharmapCharset[16, OFFSET_NCR_Decimal] = "&#7857;";
			m_arrCharmapCharset[17, OFFSET_NCR_Decimal] = "&#7859;";
			m_arrCharmapCharset[18, OFFSET_NCR_Decimal] = "&#7861;";
			m_arrCharmapCharset[19, OFFSET_NCR_Decimal] = "&#7863;";
			m_arrCharmapCharset[20, OFFSET_NCR_Decimal] = "&#7865;";
			m_arrCharmapCharset[21, OFFSET_NCR_Decimal] = "&#7862;";
			m_arrCharmapCharset[22, OFFSET_NCR_Decimal] = "&#7864;";
			m_arrCharmapCharset[23, OFFSET_NCR_Decimal] = "&#7847;";
			m_arrCharmapCharset[24, OFFSET_NCR_Decimal] = "&#7849;";
			m_arrCharmapCharset[25, OFFSET_NCR_Decimal] = "&#7860;";
			m_arrCharmapCharset[26, OFFSET_NCR_Decimal] = "&#273;";
			m_arrCharmapCharset[27, OFFSET_NCR_Decimal] = "&#272;";
			m_arrCharmapCharset[28, OFFSET_NCR_Decimal] = "&#7848;";
			m_arrCharmapCharset[29, OFFSET_NCR_Decimal] = "&#7842;";
			m_arrCharmapCharset[30, OFFSET_NCR_Decimal] = "&#7851;";
			m_arrCharmapCharset[31, OFFSET_NCR_Decimal] = "&#7854;";
			m_arrCharmapCharset[32, OFFSET_NCR_Decimal] = "&#7856;";
			m_arrCharmapCharset[33, OFFSET_NCR_Decimal] = "&#7858;";
			m_arrCharmapCharset[34, OFFSET_NCR_Decimal] = "&#7860;";
			m_arrCharmapCharset[35, OFFSET_NCR_Decimal] = "&#7866;";
			m_arrCharmapCharset[36, OFFSET_NCR_Decimal] = "&#7868;";

			m_arrCharmapCharset[37, OFFSET_NCR_Decimal] = "&#7841;";
			m_arrCharmapCharset[38, OFFSET_NCR_Decimal] = "&#7849;";

			// Two references back to back make a 12-character cell, longer than any window
			// ConvertFontCheck or CharmapDetect forms. Cells like this can be emitted as a
			// destination but never matched as a source.
			m_arrCharmapCharset[39, OFFSET_NCR_Decimal] = "&#258;&#777;";
			m_arrCharmapCharset[40, OFFSET_NCR_Decimal] = "&#226;&#777;";

			m_arrCharmapCharset[41, OFFSET_NCR_Decimal] = "&#258;&#803;";
			m_arrCharmapCharset[42, OFFSET_NCR_Decimal] = "&#258;&#803;";
			m_arrCharmapCharset[43, OFFSET_NCR_Decimal] = "&#258;&#777;";
			m_arrCharmapCharset[44, OFFSET_NCR_Decimal] = "&#258;&#803;";
			m_arrCharmapCharset[45, OFFSET_NCR_Decimal] = "&#226;&#803;";
			m_arrCharmapCharset[46, OFFSET_NCR_Decimal] = "&#258;&#777;";
			m_arrCharmapCharset[47, OFFSET_NCR_Decimal] = "&#258;&#777;";
			m_arrCharmapCharset[48, OFFSET_NCR_Decimal] = "&#226;&#803;";
			m_arrCharmapCharset[49, OFFSET_NCR_Decimal] = "&#194;&#803;";
			m_arrCharmapCharset[50, OFFSET_NCR_Decimal] = "&#194;&#803;";

			m_arrCharmapCharset[51, OFFSET_NCR_Decimal] = "&#258;&#769;";
			m_arrCharmapCharset[52, OFFSET_NCR_Decimal] = "&#226;&#777;";

			m_arrCharmapCharset[53, OFFSET_NCR_Decimal] = "&#227;";
			m_arrCharmapCharset[54, OFFSET_NCR_Decimal] = "&#258;&#805;";
			m_arrCharmapCharset[55, OFFSET_NCR_Decimal] = "&#7848;";
			m_arrCharmapCharset[56, OFFSET_NCR_Decimal] = "&#195;";

			m_arrCharmapCharset[57, OFFSET_NCR_Decimal] = "&#7856;";
			m_arrCharmapCharset[58, OFFSET_NCR_Decimal] = "&#7855;";

			m_arrCharmapCharset[59, OFFSET_NCR_Decimal] = "&#258;&#786;";
			m_arrCharmapCharset[60, OFFSET_NCR_Decimal] = "&#258;&#786;";

			m_arrCharmapCharset[61, OFFSET_NCR_Decimal] = "&#564;";
			m_arrCharmapCharset[62, OFFSET_NCR_Decimal] = "&#564;";

			m_arrCharmapCharset[63, OFFSET_NCR_Decimal] = "&#258;&#835;";
			m_arrCharmapCharset[64, OFFSET_NCR_Decimal] = "&#258;&#835;";

			m_arrCharmapCharset[65, OFFSET_NCR_Decimal] = "&#7854;";
			m_arrCharmapCharset[66, OFFSET_NCR_Decimal] = "&#226;&#778;";

			m_arrCharmapCharset[67, OFFSET_NCR_Decimal] = "&#7862;";
			m_arrCharmapCharset[68, OFFSET_NCR_Decimal] = "&#226;&#803;";
		}

		/// <summary>
		/// Fills the UniCode column, the one the OFFSET_Unigram constant names, in rows 1 to 68 and
		/// 80 to 83. Rows 1 to 31 hold one character; later rows hold two or three.
		/// ConvertFontCheck uses width 1 for UniCode, so it reaches the longer cells only as a
		/// destination.
		/// </summary>
		private void khoiTao_arrCharmapCharset_Unicode()
		{
			m_arrCharmapCharset[1, OFFSET_Unigram] = "" + ((char) 225);
			m_arrCharmapCharset[2, OFFSET_Unigram] = "" + ((char) 193);
			m_arrCharmapCharset[3, OFFSET_Unigram] = "" + ((char) 227);
			m_arrCharmapCharset[4, OFFSET_Unigram] = "" + ((char) 195);
			m_arrCharmapCharset[5, OFFSET_Unigram] = "" + ((char) 7843);
			m_arrCharmapCharset[6, OFFSET_Unigram] = "" + ((char) 226);
			m_arrCharmapCharset[7, OFFSET_Unigram] = "" + ((char) 258);
			m_arrCharmapCharset[8, OFFSET_Unigram] = "" + ((char) 194);
			m_arrCharmapCharset[9, OFFSET_Unigram] = "" + ((char) 259);
			m_arrCharmapCharset[10, OFFSET_Unigram] = "" + ((char) 7841);
			m_arrCharmapCharset[11, OFFSET_Unigram] = "" + ((char) 224);
			m_arrCharmapCharset[12, OFFSET_Unigram] = "" + ((char) 192);
			m_arrCharmapCharset[13, OFFSET_Unigram] = "" + ((char) 226);
			m_arrCharmapCharset[14, OFFSET_Unigram] = "" + ((char) 194);
			m_arrCharmapCharset[15, OFFSET_Unigram] = "" + ((char) 7845);
			m_arrCharmapCharset[16, OFFSET_Unigram] = "" + ((char) 7847);
			m_arrCharmapCharset[17, OFFSET_Unigram] = "" + ((char) 7849);
			m_arrCharmapCharset[18, OFFSET_Unigram] = "" + ((char) 7851);
			m_arrCharmapCharset[19, OFFSET_Unigram] = "" + ((char) 7853);
			m_arrCharmapCharset[20, OFFSET_Unigram] = "" + ((char) 7855);
			m_arrCharmapCharset[21, OFFSET_Unigram] = "" + ((char) 7857);
			m_arrCharmapCharset[22, OFFSET_Unigram] = "" + ((char) 7859);
			m_arrCharmapCharset[23, OFFSET_Unigram] = "" + ((char) 7859);
			m_arrCharmapCharset[24, OFFSET_Unigram] = "" + ((char) 7861);
			m_arrCharmapCharset[25, OFFSET_Unigram] = "" + ((char) 7863);
			m_arrCharmapCharset[26, OFFSET_Unigram] = "" + ((char) 7865);
			m_arrCharmapCharset[27, OFFSET_Unigram] = "" + ((char) 7867);
			m_arrCharmapCharset[28, OFFSET_Unigram] = "" + ((char) 7869);
			m_arrCharmapCharset[29, OFFSET_Unigram] = "" + ((char) 7871);

			m_arrCharmapCharset[30, OFFSET_Unigram] = "" + ((char) 7841);
			m_arrCharmapCharset[31, OFFSET_Unigram] = "" + ((char) 7861);

			m_arrCharmapCharset[32, OFFSET_Unigram] = "" + ((char) 258) + ((char) 777);
			m_arrCharmapCharset[33, OFFSET_Unigram] = "" + ((char) 226) + ((char) 777);
			m_arrCharmapCharset[34, OFFSET_Unigram] = "" + ((char) 258) + ((char) 771);
			m_arrCharmapCharset[35, OFFSET_Unigram] = "" + ((char) 226) + ((char) 771);
			m_arrCharmapCharset[36, OFFSET_Unigram] = "" + ((char) 258) + ((char) 769);
			m_arrCharmapCharset[37, OFFSET_Unigram] = "" + ((char) 226) + ((char) 769);
			m_arrCharmapCharset[38, OFFSET_Unigram] = "" + ((char) 258) + ((char) 803);
			m_arrCharmapCharset[39, OFFSET_Unigram] = "" + ((char) 258) + ((char) 803);
			m_arrCharmapCharset[40, OFFSET_Unigram] = "" + ((char) 258) + ((char) 777);
			m_arrCharmapCharset[41, OFFSET_Unigram] = "" + ((char) 258) + ((char) 803);
			m_arrCharmapCharset[42, OFFSET_Unigram] = "" + ((char) 226) + ((char) 803);
			m_arrCharmapCharset[43, OFFSET_Unigram] = "" + ((char) 226) + ((char) 769);
			m_arrCharmapCharset[44, OFFSET_Unigram] = "" + ((char) 258) + ((char) 777);
			m_arrCharmapCharset[45, OFFSET_Unigram] = "" + ((char) 226) + ((char) 777);
			m_arrCharmapCharset[46, OFFSET_Unigram] = "" + ((char) 226) + ((char) 777);

			m_arrCharmapCharset[47, OFFSET_Unigram] = "" + ((char) 258) + ((char) 769);
			m_arrCharmapCharset[48, OFFSET_Unigram] = "" + ((char) 258) + ((char) 771);
			m_arrCharmapCharset[49, OFFSET_Unigram] = "" + ((char) 226) + ((char) 803);
			m_arrCharmapCharset[50, OFFSET_Unigram] = "" + ((char) 226) + ((char) 803);
			m_arrCharmapCharset[51, OFFSET_Unigram] = "" + ((char) 258) + ((char) 769);
			m_arrCharmapCharset[52, OFFSET_Unigram] = "" + ((char) 226) + ((char) 777);

			m_arrCharmapCharset[53, OFFSET_Unigram] = "" + ((char) 226) + ((char) 803);
			m_arrCharmapCharset[54, OFFSET_Unigram] = "" + ((char) 194) + ((char) 803);
			m_arrCharmapCharset[55, OFFSET_Unigram] = "" + ((char) 226) + ((char) 777);
			m_arrCharmapCharset[56, OFFSET_Unigram] = "" + ((char) 194) + ((char) 777);
			// Three-character cells start here and run to row 68.
			m_arrCharmapCharset[57, OFFSET_Unigram] = "" + ((char) 226) + ((char) 774) + ((char) 769);
			m_arrCharmapCharset[58, OFFSET_Unigram] = "" + ((char) 194) + ((char) 774) + ((char) 769);
			m_arrCharmapCharset[59, OFFSET_Unigram] = "" + ((char) 226) + ((char) 774) + ((char) 768);
			m_arrCharmapCharset[60, OFFSET_Unigram] = "" + ((char) 194) + ((char) 774) + ((char) 768);
			m_arrCharmapCharset[61, OFFSET_Unigram] = "" + ((char) 226) + ((char) 774) + ((char) 777);
			m_arrCharmapCharset[62, OFFSET_Unigram] = "" + ((char) 194) + ((char) 774) + ((char) 777);
			m_arrCharmapCharset[63, OFFSET_Unigram] = "" + ((char) 226) + ((char) 774) + ((char) 771);
			m_arrCharmapCharset[64, OFFSET_Unigram] = "" + ((char) 194) + ((char) 774) + ((char) 771);
			m_arrCharmapCharset[65, OFFSET_Unigram] = "" + ((char) 226) + ((char) 774) + ((char) 769);
			m_arrCharmapCharset[66, OFFSET_Unigram] = "" + ((char) 194) + ((char) 774) + ((char) 769);
			m_arrCharmapCharset[67, OFFSET_Unigram] = "" + ((char) 226) + ((char) 774) + ((char) 803);
			m_arrCharmapCharset[68, OFFSET_Unigram] = "" + ((char) 194) + ((char) 774) + ((char) 803);

			// Rows 82 and 83 (13 + 69 and 14 + 69) lie in the upper half, so with LOWERCASE
			// folding a match there emits rows 15 and 16 of the destination.
			m_arrCharmapCharset[13 + 69, OFFSET_Unigram] = "" + ((char) 226) + ((char) 769);
			m_arrCharmapCharset[14 + 69, OFFSET_Unigram] = "" + ((char) 194) + ((char) 769);
			// Rows 80 and 81 sit exactly 67 rows below rows 13 and 14 and repeat their contents.
			// UPPERCASE folding from row 13 therefore emits row 80 of the destination, and
			// LOWERCASE folding from row 80 emits row 13.
			m_arrCharmapCharset[13 + 67, OFFSET_Unigram] = "" + ((char) 226);
			m_arrCharmapCharset[14 + 67, OFFSET_Unigram] = "" + ((char) 194);
		}
	}
}
