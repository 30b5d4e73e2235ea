/*
 * Finds occurrences of a pattern in text using a Boyer-Moore style bad-character shift. Each
 * public entry point first loads the pattern, which rebuilds the shared shift table only when the
 * pattern changes, and then runs one scan that fills the list of match start indexes. That list is
 * instance state cleared at the start of each scan, so Positions reflects only the latest search.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Lorsatro.Text
{
	/// <summary>Algorithme de recherche utilisant l'algorithme de BM (Boyer-Mooore) pour rechercher la première souschaine connu dans une chaaine plus grande.</summary>
	internal class BoyerMooreAlgorithm
	{
		#region Private Constants

		/// <summary>
		/// Only characters with codes below this get a table entry; any other character falls back
		/// to a shift of the full pattern length in Search.
		/// </summary>
		private const Int32 UnicodeCharsNumber = 4096;

		#endregion

		#region Private Fields

		private readonly List<Int32> _positions;
		private readonly Dictionary<Char, Int32> _table;
		private String _textToSearch;

		#endregion

		#region Public Constructors

		public BoyerMooreAlgorithm()
		{
			_table = new Dictionary<Char, Int32>();
			_positions = new List<Int32>();
			_textToSearch = String.Empty;

			InitializeTable();
		}

		#endregion

		#region Public Properties

		public Int32[] Positions
		{
			get { return _positions.ToArray(); }
		}

		#endregion

		#region Public Methods

		public Boolean Search(StringBuilder source, String pattern, Boolean stopWhenFound)
		{
			SetTextToSearch(pattern);
			return Search(source, stopWhenFound);
		}

		public Boolean SearchAll(StringBuilder source, String pattern)
		{
			SetTextToSearch(pattern);
			return Search(source, false);
		}

		public Boolean SearchAll(String source, String pattern)
		{
			var sb = new StringBuilder(source);
			return SearchAll(sb, pattern);
		}

		public Boolean SearchFirst(StringBuilder source, String pattern)
		{
			SetTextToSearch(pattern);
			return Search(source, true);
		}

		public Boolean SearchFirst(String source, String pattern)
		{
			var sb = new StringBuilder(source);
			return SearchFirst(sb, pattern);
		}

		#endregion

		#region Private Methods

		private void InitializeTable()
		{
			for (Int32 i = 0; i < UnicodeCharsNumber; i++)
			{
				_table.Add(Convert.ToChar(i), 0);
			}
		}

		private void PrepareTable(String value)
		{
			ResetTable();

			for (Int32 i = 0; i < value.Length; i++)
			{
				// The last pattern character gets 0 and the others their distance from the end, so
				// a repeated character keeps the shift of its last occurrence. For "abc" this
				// gives a=2, b=1, c=0, and 3 for every other character.
				Int32 move = value.Length - (i + 1);
				_table[value[i]] = move;
			}
		}

		private void ResetTable()
		{
			foreach (Char key in new List<Char>(_table.Keys))
			{
				// Relies on _textToSearch already holding the new pattern, so characters absent
				// from it shift by its full length.
				_table[key] = _textToSearch.Length;
			}
		}

		private Boolean Search(StringBuilder builder, Boolean stopWhenFound)
		{
			_positions.Clear();

			// get pattern to search and last shift!
			int m = _textToSearch.Length;
			int l = m - 1;
			var done = false;

			if (m == 0)
			{
				return false;
			}

			int i = l;
			while (i < builder.Length && !done)
			{
				int j = 0;
				var loop = true;

				while (j < m && loop != false)
				{
					// get pattern char occurence !
					char temp = _textToSearch[l - j];

					if (builder[i - j] != temp)
					{
						loop = false;
					}
					else
					{
						j++;
					}
				}

				if (j == m)
				{
					// Records the match start, i-m+1. The jump of m then moves past the match, so
					// overlapping matches are not reported.
					_positions.Add((i - j) + 1);
					i += m;

					done = stopWhenFound;
				}
				else
				{
					int shift;
					if (!_table.TryGetValue(builder[i], out shift))
					{
						shift = m;
					}
					// Max keeps a zero shift, which the pattern's last character has, from
					// stalling the scan. For example, "abc" in "xxabc": at i=2 'a' mismatches and
					// shifts 2, so i=4 matches and records 2.
					i += Math.Max(1, shift);
				}
			}

			// get if founded !
			return _positions.Count > 0;
		}

		private void SetTextToSearch(String value)
		{
			if (_textToSearch != value)
			{
				_textToSearch = value;
				PrepareTable(value);
			}
		}

		#endregion
	}
}
