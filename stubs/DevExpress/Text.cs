// Stand-in for DevExpress's formatted text of labels (AllowHtmlString): parses the light markup that
// SELDATRA writes (<b>, <i>, <u>, <color=…>, <br>, <link=…>) into blocks, lays them out in lines and draws them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils.Text.Internal;

namespace DevExpress.Utils.Text.Internal
{
	/// <summary>A run of text with one style; a line break is a block of its own.</summary>
	public class StringBlock
	{
		internal StringBlock(string text, FontStyle style, Color color, string link, bool lineBreak)
		{
			Text = text;
			Style = style;
			Color = color;
			Link = link;
			LineBreak = lineBreak;
		}

		public string Text { get; private set; }
		internal FontStyle Style { get; private set; }
		internal Color Color { get; private set; }
		internal string Link { get; private set; }
		internal bool LineBreak { get; private set; }
	}
}

namespace DevExpress.Utils.Text
{
	/// <summary>
	/// A laid-out text: Blocks and BlocksBounds are parallel lists (a block split over two lines appears
	/// twice), Parts holds the words of the block drawn in each bound.
	/// </summary>
	public class StringInfo
	{
		private const TextFormatFlags Flags = TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine;
		private static readonly Regex Tag = new Regex(@"<(/?)(b|i|u|s|color|link|br)(?:=([^>]*))?>", RegexOptions.IgnoreCase);
		private static readonly Regex Token = new Regex(@"\s+|\S+");

		private readonly Font _font;

		private StringInfo(Font font)
		{
			_font = font;
			Blocks = new List<StringBlock>();
			BlocksBounds = new List<Rectangle>();
			Parts = new List<Part>();
		}

		internal List<StringBlock> Blocks { get; private set; }
		internal List<Rectangle> BlocksBounds { get; private set; }
		internal List<Part> Parts { get; private set; }
		internal Size Size { get; private set; }

		/// <summary>Splits the text into blocks; without markup the whole text is one block.</summary>
		internal static List<StringBlock> Parse(string text, bool html, Color color)
		{
			var blocks = new List<StringBlock>();
			text = text ?? string.Empty;
			if (!html)
			{
				foreach (var line in text.Replace("\r\n", "\n").Split('\n'))
				{
					if (blocks.Count > 0)
						blocks.Add(new StringBlock(string.Empty, FontStyle.Regular, color, null, true));
					blocks.Add(new StringBlock(line, FontStyle.Regular, color, null, false));
				}
				return blocks;
			}
			var style = FontStyle.Regular;
			var colors = new Stack<Color>();
			colors.Push(color);
			string link = null;
			int pos = 0;
			foreach (Match m in Tag.Matches(text))
			{
				if (m.Index > pos)
					blocks.Add(new StringBlock(text.Substring(pos, m.Index - pos), style, colors.Peek(), link, false));
				pos = m.Index + m.Length;
				bool close = m.Groups[1].Value == "/";
				string name = m.Groups[2].Value.ToLowerInvariant();
				switch (name)
				{
					case "br":
						blocks.Add(new StringBlock(string.Empty, style, colors.Peek(), link, true));
						break;
					case "color":
						if (close && colors.Count > 1)
							colors.Pop();
						else if (!close)
							colors.Push(ParseColor(m.Groups[3].Value, colors.Peek()));
						break;
					case "link":
						link = close ? null : m.Groups[3].Value;
						break;
					default:
						var s = name == "b" ? FontStyle.Bold : name == "i" ? FontStyle.Italic : name == "u" ? FontStyle.Underline : FontStyle.Strikeout;
						style = close ? style & ~s : style | s;
						break;
				}
			}
			if (pos < text.Length)
				blocks.Add(new StringBlock(text.Substring(pos), style, colors.Peek(), link, false));
			return blocks;
		}

		private static Color ParseColor(string value, Color fallback)
		{
			value = value.Trim();
			var parts = value.Split(',');
			try
			{
				if (parts.Length == 3)
					return Color.FromArgb(int.Parse(parts[0], CultureInfo.InvariantCulture), int.Parse(parts[1], CultureInfo.InvariantCulture), int.Parse(parts[2], CultureInfo.InvariantCulture));
				return value.StartsWith("#") ? ColorTranslator.FromHtml(value) : Color.FromName(value);
			}
			catch (FormatException)
			{
				return fallback;
			}
		}

		/// <summary>
		/// Places the blocks from the top-left of bounds, word by word; with wrap, a word that passes the
		/// right edge starts a new line. Each word is drawn where it was measured. Links are underlined.
		/// </summary>
		internal static StringInfo Layout(List<StringBlock> blocks, Font font, Point origin, int width, bool wrap)
		{
			var info = new StringInfo(font);
			int lineHeight = font.Height;
			int x = origin.X, y = origin.Y, right = origin.X;
			foreach (var block in blocks)
			{
				if (block.LineBreak)
				{
					x = origin.X;
					y += lineHeight;
					continue;
				}
				using (var f = new Font(font, StyleOf(block)))
				{
					int space = Measure("a a", f) - Measure("aa", f);
					Part part = null;
					foreach (Match t in Token.Matches(block.Text))
					{
						bool blank = char.IsWhiteSpace(t.Value[0]);
						int w = blank ? t.Length * space : Measure(t.Value, f);
						if (wrap && !blank && x > origin.X && x + w > origin.X + width)
						{
							info.Add(block, part, y, lineHeight);
							part = null;
							x = origin.X;
							y += lineHeight;
						}
						if (part == null)
						{
							if (blank && wrap && x == origin.X && y > origin.Y)
								continue;
							part = new Part { Start = x };
						}
						if (!blank)
							part.Words.Add(new KeyValuePair<string, int>(t.Value, x));
						x += w;
						part.End = x;
						right = Math.Max(right, x);
					}
					info.Add(block, part, y, lineHeight);
				}
			}
			info.Size = new Size(right - origin.X, y + lineHeight - origin.Y);
			return info;
		}

		private void Add(StringBlock block, Part part, int y, int height)
		{
			if (part == null)
				return;
			Blocks.Add(block);
			BlocksBounds.Add(new Rectangle(part.Start, y, part.End - part.Start, height));
			Parts.Add(part);
		}

		internal void Draw(Graphics g)
		{
			for (int i = 0; i < Blocks.Count; i++)
			{
				using (var f = new Font(_font, StyleOf(Blocks[i])))
				{
					foreach (var word in Parts[i].Words)
						TextRenderer.DrawText(g, word.Key, f, new Point(word.Value, BlocksBounds[i].Y), Blocks[i].Color, Flags);
				}
			}
		}

		/// <summary>The words of a block on one line, each with its left edge.</summary>
		internal class Part
		{
			public readonly List<KeyValuePair<string, int>> Words = new List<KeyValuePair<string, int>>();
			public int Start;
			public int End;
		}

		private static FontStyle StyleOf(StringBlock block)
		{
			return block.Link != null ? block.Style | FontStyle.Underline : block.Style;
		}

		private static int Measure(string text, Font font)
		{
			return TextRenderer.MeasureText(text, font, new Size(int.MaxValue, int.MaxValue), Flags).Width;
		}
	}
}
