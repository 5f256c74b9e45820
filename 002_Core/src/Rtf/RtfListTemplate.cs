using System.Text;
using System.Collections.Generic;

namespace Core.Rtf
{
	/// <summary>
	/// Builds the RTF prolog, the list table and list-item paragraphs for a single-level numbered
	/// or bulleted list. ListId and LsId must match between BuildListTables and the items, and
	/// between templates that share one document.
	/// </summary>
	public sealed class RtfListTemplate
	{
		private readonly RtfListType _type;
		private int _listId;   // fixed per template instance
		private int _lsId;     // fixed per template instance

		private readonly string _fontName;
		private readonly int _fontIndex;
		private readonly int _fontSizeHalfPoints;     // fs = half-points (12pt => fs24)
		private readonly int _levelIndentTwips;
		private readonly int _hangIndentTwips;

		/// <summary>
		/// Optional custom list ids (allows more than one template instance simultaneously)
		/// </summary>
		public int ListId
		{
			get => _listId;
			// Set the id before calling BuildListTables or BuildListItemRaw. Both read the current
			// value, so changing it in between breaks the \ls link.
			set => _listId = value;
		}

		public int LsId
		{
			get => _lsId;
			set => _lsId = value;
		}

		public RtfListTemplate(
			RtfListType type,
			int listId = 6001,
			int lsId = 7001,
			string fontName = "Arial",
			int fontIndex = 0,
			int fontSizeHalfPoints = 24,
			int levelIndentTwips = 720,
			int hangIndentTwips = 360)
		{
			_type = type;
			_listId = listId;
			_lsId = lsId;
			_fontName = fontName;
			_fontIndex = fontIndex;
			_fontSizeHalfPoints = fontSizeHalfPoints;
			_levelIndentTwips = levelIndentTwips;
			_hangIndentTwips = hangIndentTwips;
		}

		/// <summary>
		/// Returns just the prolog (no closing '}').
		/// </summary>
		public string GetRtfHeader(int ansiCodePage = 1252)
		{
			var sb = new StringBuilder();

			sb.Append("{\\rtf1\\ansi\\ansicpg").Append(ansiCodePage)
			  .Append("\\deff")
			  .Append(_fontIndex)
			  .Append("\\uc1");

			sb.Append("{\\fonttbl{\\f")
			  .Append(_fontIndex)
			  .Append(' ')
			  .Append(_fontName)
			  .Append(";}}");

			// The color table has an empty entry at index 0 and blue at index 1, so field text
			// using \cf1 renders blue.
			sb.Append("{\\colortbl ;\\red0\\green0\\blue255;}");

			sb.Append("\n");
			return sb.ToString();
		}

		/// <summary>
		/// Render only the list Tables and list override lines (no document header or body).
		/// </summary>
		public string BuildListTables()
		{
			var sb = new StringBuilder();

			sb.Append("{\\listtable");

			sb.Append("{\\list\\listtemplateid").Append(_listId).Append("\\listhybrid");

			sb.Append("{\\listlevel");

			if (_type == RtfListType.Numbered)
			{
				sb.Append("\\levelnfc0");
			}
			else
			{
				sb.Append("\\levelnfc23");
			}

			sb.Append("\\leveljc0");
			sb.Append("\\levelfollow0");

			if (_type == RtfListType.Numbered)
			{
				// This leveltext has length 2: the level-0 number placeholder followed by a
				// period, with the bytes matching \levelnumbers \'01.
				sb.Append("\\leveltext\\'02\\'00.;");
				sb.Append("\\levelnumbers\\'01;");
			}
			else
			{
				// For a bullet, the length is 1 with a single Unicode bullet char and a '?'
				// fallback, and \levelnumbers is left empty.
				sb.Append("\\leveltext\\'01\\u8226 ?;");
				sb.Append("\\levelnumbers;");
			}

			sb.Append("\\fi-").Append(_hangIndentTwips);
			sb.Append("\\li").Append(_levelIndentTwips);

			sb.Append("}"); // end listlevel

			sb.Append("\\listid").Append(_listId);
			sb.Append("}"); // end list

			sb.Append("}"); // end listtable

			// A \listoverridecount of 0 means items only reference the list through \ls. Their \ls
			// value must equal _lsId.
			sb.Append("{\\listoverridetable{\\listoverride\\listid").Append(_listId)
			.Append("\\listoverridecount0\\ls").Append(_lsId).Append("}}");

			sb.Append("\n");
			return sb.ToString();
		}

		/// <summary>
		/// Build a single list item using rawRtfContent (expected to be one or more \field groups or other complete RTF fragments).
		/// Each item will get its own pard/pn header and finish with \par.
		/// </summary>
		public string BuildListItemRaw(string rawRtfContent, int level = 0)
		{
			// Whitespace-only content is dropped, but the item still gets a list paragraph, so it
			// shows as an empty bullet or number.
			if (string.IsNullOrWhiteSpace(rawRtfContent))
				rawRtfContent = string.Empty;

			// The indent grows linearly by level. For example, with the defaults, level 0 gives
			// 720 and level 1 gives 1440. The list table defines level 0 only.
			var indent = _levelIndentTwips * (level + 1);
			var hang = -_hangIndentTwips;

			var sb = new StringBuilder();
			sb.Append("\\pard\\plain")
			  .Append("\\f").Append(_fontIndex)
			  .Append("\\fs").Append(_fontSizeHalfPoints)
			  .Append("\\ls").Append(_lsId)
			  .Append("\\ilvl").Append(level)
			  .Append("\\fi").Append(hang)
			  .Append("\\li").Append(indent)
			  .Append("\n");

			if (_type == RtfListType.Numbered)
			{
				// The old-style \pn group gives readers without \listtable support a fallback
				// numbering or bullet.
				sb.Append("{\\*\\pn\\pnlvlbody\\pnf")
				  .Append(_fontIndex)
				  .Append("\\pnindent0{\\pntxta 1.}}");
			}
			else
			{
				sb.Append("{\\*\\pn\\pnlvlblt\\pnf")
				  .Append(_fontIndex)
				  .Append("\\pnindent0{\\pntxtb\\'B7}}"); // bullet placeholder
			}

			// Append raw RTF fragment (expected to be one or more \field groups or other RTF)
			sb.Append(rawRtfContent);

			// Item terminator so each raw fragment remains its own paragraph
			sb.Append("\\par").Append("\n");

			return sb.ToString();
		}

		/// <summary>
		/// Convenience: generate a complete RTF document from multiple raw RTF fragments.
		/// </summary>
		public string BuildDocumentFromRaw(IEnumerable<string> rawRtfItems, int ansiCodePage = 1252)
		{
			var sb = new StringBuilder();

			// 1) document prolog WITHOUT closing brace
			sb.Append(GetRtfHeader(ansiCodePage));

			// 2) list tables
			sb.Append(BuildListTables());

			// 3) font/size control
			sb.Append("\\f")
			  .Append(_fontIndex)
			  .Append("\\fs")
			  .Append(_fontSizeHalfPoints)
			  .Append("\n");

			// 4) list items from raw fields
			foreach (var field in rawRtfItems)
				sb.Append(BuildListItemRaw(field, level: 0));

			// 5) final closing brace for the whole document
			sb.Append("}");

			return sb.ToString();
		}

	}
}
