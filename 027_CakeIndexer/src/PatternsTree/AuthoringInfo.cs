/*
 * Tracks the state of matching one tokenized input phrase against patterns. It holds the tokens,
 * the candidate and accepted pattern matches grouped by weight, complex matches that carry nested
 * instances of this same type, the next tree nodes to try, and position and status flags. Text
 * helpers rebuild phrase text by joining token texts with single spaces: the whole phrase, the
 * phrase with some tokens replaced, one restriction's index range, or the tokens that no accepted
 * match covers. Extraction methods gather the META and RSHP lists of the accepted restrictions of
 * a given instance. Dispose clears every collection; it always disposes complex-pattern contents,
 * and disposes other contained objects only when asked.
 */
using Cake.Indexer.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Cake.Indexer.PatternsTree
{
	using Cake.Engine;
	using System.Collections.Concurrent;

	public class AuthoringInfo
	{
		private static char Space_Char = ' ';
		/// <summary>
		/// Tokens in phrase order. The StartIndex and EndIndex values of restriction infos are
		/// positions in this list, as the Skip/Take and index-matching code below relies on.
		/// </summary>
		public List<InputInfo> InputPhrase;
		/// <summary>
		/// Keyed by a restriction's UsedWeight, so restrictions of equal weight share one list. The
		/// parameterless constructor leaves this and the other pattern maps null, so readers must
		/// null-check them.
		/// </summary>
		public Dictionary<int, List<RestrictionInfo>> PossibleValidPatterns { get; set; }
		public Dictionary<int, List<RestrictionInfo>> ValidPatterns { get; set; }
		public List<TraverseNodeInfo> PossibleNextNodes { get; set; }
		/// <summary>
		/// Each value pairs a complex pattern's restrictions (Item1) with nested AuthoringInfo
		/// lists keyed by int (Item2); Dispose walks both levels.
		/// </summary>
		public Dictionary<int, Tuple<List<RestrictionInfo>, Dictionary<int, List<AuthoringInfo>>>> ValidComplexPatterns { get; set; }
		public bool SubPatternsFired
		{
			get;
			set;
		}
		public string InputPhraseText
		{
			get
			{
				// Rebuilt on every read, so it always reflects the current token list; empty when
				// the phrase is null or has no tokens.
				return GetPhraseTextFromInputPhrase(InputPhrase);
			}
		}

		/// <summary>
		/// Tokens are looked up by InputInfo key, and a hit replaces that token's text. For tokens
		/// A, B, C with B mapped to "X", the result is "A X C".
		/// </summary>
		public string GetInputPhraseTextReplacingInputInfos(Dictionary<InputInfo, string> replacements)
		{
			string Result = string.Empty;
			if (InputPhrase != null && InputPhrase.Count > 0)
			{
				StringBuilder sb = new StringBuilder();
				foreach (InputInfo inputPhraseToken in InputPhrase)
				{
					// The separator depends on builder length, not token position, so a leading
					// token with empty text adds no space before the next token.
					if (sb.Length > 0)
						sb.Append(Space_Char);
					if (replacements.ContainsKey(inputPhraseToken))
						sb.Append(replacements[inputPhraseToken]);
					else
						sb.Append(inputPhraseToken.OriginalInputText);
				}
				Result = sb.ToString();
			}
			return Result;
		}

		private string GetPhraseTextFromInputPhrase(List<InputInfo> currentInputPhrase)
		{
			string Result = string.Empty;
			if (currentInputPhrase != null && currentInputPhrase.Count > 0)
			{
				StringBuilder sb = new StringBuilder();
				foreach (InputInfo inputPhraseToken in currentInputPhrase)
				{
					if (sb.Length > 0)
						sb.Append(Space_Char);
					sb.Append(inputPhraseToken.OriginalInputText);
				}
				Result = sb.ToString();
			}
			return Result;
		}

		public int InputPhraseWordLength
		{
			get
			{
				int Result = 0;
				string TextToReviewLength = this.InputPhraseText;
				// Counts space-separated pieces of the joined text, not tokens: tokens "New" and
				// "York City" join to "New York City", which gives 3.
				if (!string.IsNullOrWhiteSpace(TextToReviewLength))
					Result = TextToReviewLength.Split(Space_Char).Length;
				return Result;
			}
		}
		public string OriginalPhraseText
		{
			get;
			set;
		}
		public bool ThePatternStarts
		{
			get;
			set;
		}
		public bool ThePatternFinished
		{
			get;
			set;
		}
		public bool ThePhraseFinished
		{
			get;
			set;
		}
		public bool ThePatternIsFulfilled
		{
			get;
			set;
		}

		public bool IncompleteSubPatternInLastValidPosition
		{
			get;
			set;
		}

		public int StartIndex
		{
			get;
			set;
		}

		public int EndIndex
		{
			get;
			set;
		}

		public string Log
		{
			get;
			set;
		}

		public int InputPhraseIndex;

		public string ValidPath;

		/// <summary>
		/// Only ValidPath is set; every collection stays null until assigned.
		/// </summary>
		public AuthoringInfo()
		{
			ValidPath = null;
		}
		/// <summary>
		/// Starts with empty maps and seeds each one with a one-element list under that
		/// restriction's UsedWeight when the restriction is given.
		/// </summary>
		internal AuthoringInfo(RestrictionInfo PossibleValidPattern, RestrictionInfo ValidPattern)
					: this()
		{
			PossibleValidPatterns = new Dictionary<int, List<RestrictionInfo>>();
			ValidComplexPatterns = new Dictionary<int, Tuple<List<RestrictionInfo>, Dictionary<int, List<AuthoringInfo>>>>();
			ValidPatterns = new Dictionary<int, List<RestrictionInfo>>();
			List<RestrictionInfo> tmp = null;
			if (PossibleValidPattern != null)
			{
				tmp = new List<RestrictionInfo>();
				tmp.Add(PossibleValidPattern);
				// The maps are new at this point, so Add cannot hit an existing key even when both
				// restrictions share a weight, because they go to different maps.
				PossibleValidPatterns.Add(PossibleValidPattern.UsedWeight, tmp);
			}
			if (ValidPattern != null)
			{
				tmp = new List<RestrictionInfo>();
				tmp.Add(ValidPattern);
				ValidPatterns.Add(ValidPattern.UsedWeight, tmp);
			}
		}

		/// <summary>
		/// Clears the state without disposing the restriction, node and input objects held by the
		/// plain collections.
		/// </summary>
		public void Dispose()
		{
			Dispose(false);
		}

		/// <summary>
		/// The flag decides whether the RestrictionInfos in the plain pattern maps, the
		/// TraverseNodeInfos and the InputInfos are disposed or just dropped from their
		/// collections.
		/// </summary>
		public void Dispose(bool disposeInputInfos)
		{
			if (PossibleValidPatterns != null)
			{
				foreach (var restrictionInfoList in PossibleValidPatterns.Values)
					if (restrictionInfoList != null)
					{
						if (disposeInputInfos)
						{
							foreach (RestrictionInfo restrictionInfo in restrictionInfoList)
							{
								restrictionInfo.Dispose();
							}
						}
						restrictionInfoList.Clear();
					}
				PossibleValidPatterns.Clear();
				PossibleValidPatterns = null;
			}

			if (ValidComplexPatterns != null)
			{
				// Complex-pattern restrictions are disposed whatever the flag says. Nested
				// AuthoringInfos go through Dispose(), which does not dispose their own input
				// infos.
				foreach (Tuple<List<RestrictionInfo>, Dictionary<int, List<AuthoringInfo>>> restrictionInfoList in ValidComplexPatterns.Values)
				{
					foreach (RestrictionInfo restrictionInfo in restrictionInfoList.Item1)
					{
						restrictionInfo.Dispose();
					}
					restrictionInfoList.Item1.Clear();
					foreach (List<AuthoringInfo> valueInfo in restrictionInfoList.Item2.Values)
					{
						foreach (AuthoringInfo authoringInfo in valueInfo)
							authoringInfo.Dispose();
						valueInfo.Clear();
					}
					restrictionInfoList.Item2.Clear();
				}
				ValidComplexPatterns.Clear();
				ValidComplexPatterns = null;
			}

			if (ValidPatterns != null)
			{
				foreach (var restrictionInfoList in ValidPatterns.Values)
					if (restrictionInfoList != null)
					{
						if (disposeInputInfos)
						{
							foreach (RestrictionInfo restrictionInfo in restrictionInfoList)
							{
								restrictionInfo.Dispose();
							}
						}
						restrictionInfoList.Clear();
					}
				ValidPatterns.Clear();
				ValidPatterns = null;
			}
			if (PossibleNextNodes != null)
			{
				if (disposeInputInfos)
				{
					foreach (TraverseNodeInfo nodeInfo in PossibleNextNodes)
						nodeInfo.Dispose();
				}
				PossibleNextNodes.Clear();
				PossibleNextNodes = null;
			}
			// Only these indices and three flags are reset. ThePatternStarts, SubPatternsFired,
			// IncompleteSubPatternInLastValidPosition, Log, OriginalPhraseText and
			// InputPhraseIndex keep their values.
			this.StartIndex = 0;
			this.EndIndex = 0;
			this.ThePatternFinished = false;
			this.ThePhraseFinished = false;
			this.ThePatternIsFulfilled = false;
			if (InputPhrase != null)
			{
				if (disposeInputInfos)
				{
					foreach (InputInfo inputInfo in InputPhrase)
						inputInfo.Dispose();
				}
				InputPhrase = null;
			}
			ValidPath = null;
		}

		/// <summary>
		/// Copies only scalar position and path data; collections and the match-status flags are
		/// left as they are. A null source does nothing.
		/// </summary>
		public void CopyTheSimpleInformationFrom(AuthoringInfo SourceInfo)
		{
			if (SourceInfo != null)
			{
				this.StartIndex = SourceInfo.StartIndex;
				this.EndIndex = SourceInfo.EndIndex;
				this.SubPatternsFired = SourceInfo.SubPatternsFired;
				this.ValidPath = SourceInfo.ValidPath;
				this.InputPhraseIndex = SourceInfo.InputPhraseIndex;
			}
		}

		/// <summary>
		/// Returns the text of the tokens the restriction covers, both ends inclusive, or an empty
		/// string when any input is null.
		/// </summary>
		public static string GetMatchedTextFromAuthoringInfoAndRestriction(AuthoringInfo authoringInfo, RestrictionInfo restrictionInfo)
		{
			string result = string.Empty;
			try
			{
				if (authoringInfo != null 
						&& authoringInfo.InputPhrase != null
						&& restrictionInfo != null)
				{
					// With StartIndex 1 and EndIndex 3, Skip(1).Take(3) yields tokens 1, 2 and 3.
					// A range past the end just yields fewer tokens.
					result = string.Join(" ",
										authoringInfo.InputPhrase
										.Skip(restrictionInfo.StartIndex)
										.Take((restrictionInfo.EndIndex - restrictionInfo.StartIndex) + 1)
										.Select(inputToken => inputToken.OriginalInputText).ToArray());

					if(!string.IsNullOrWhiteSpace(result))
                    {
						// Each Replace makes a single pass, so four spaces in a row become two,
						// not one. The patterns hold no regex metacharacters, so they match
						// literally.
						result = Regex.Replace(result, "  ", " ");
						result = Regex.Replace(result, " ,", ",");
						result = Regex.Replace(result, " /", "/");
					}
				}
			}
			catch (Exception)
			{
				// Any failure during extraction or cleanup is reported as an empty string, not as
				// an exception.
				result = string.Empty;
			}
			return result;
		}

		/// <summary>
		/// Collects every token index covered by an accepted restriction, limited to one pattern
		/// when given, and joins the text of the tokens left over.
		/// </summary>
		public string GetTextThatDidNotMatchAnyPattern(Pattern concretePattern = null)
		{
			string Result = string.Empty;
			if (InputPhrase != null && InputPhrase.Count > 0)
			{
				HashSet<int> matchedIndexes = new HashSet<int>();
				if (ValidPatterns != null && ValidPatterns.Count > 0)
				{
					int Index = 0;
					foreach (var restrictionInfoList in ValidPatterns.Values)
					{
						if (restrictionInfoList != null && restrictionInfoList.Count > 0)
							foreach (RestrictionInfo restrictionInfo in restrictionInfoList)
							{
								// Short-circuit evaluation means PatternFulfilled is read only
								// when a concrete pattern is given.
								if (concretePattern == null || concretePattern.InternalCode == restrictionInfo.PatternFulfilled.InternalCode)
								{
									matchedIndexes.Add(restrictionInfo.StartIndex);
									matchedIndexes.Add(restrictionInfo.EndIndex);
									// Both ends are already added above, so the loop only adds the
									// interior indexes. For Start 2 and End 5 it adds 2, 3 and 4,
									// which marks {2,3,4,5}. For End equal to Start+1 the two ends
									// alone cover the range.
									if (restrictionInfo.EndIndex > (restrictionInfo.StartIndex + 1))
									{
										for (Index = restrictionInfo.StartIndex; Index < restrictionInfo.EndIndex; Index++)
											matchedIndexes.Add(Index);
									}
								}
							}
					}
				}
				// Keeps phrase order by walking the tokens with a running index rather than
				// iterating the set.
				List<InputInfo> notMatchedInputInfos = new List<InputInfo>();
				int i = 0;
				foreach (var inputInfo in InputPhrase)
				{
					if (!matchedIndexes.Contains(i))
						notMatchedInputInfos.Add(inputInfo);
					i++;
				}

				Result = GetPhraseTextFromInputPhrase(notMatchedInputInfos);
			}
			return Result;
		}
        /// <summary>
        /// Returns null when there are no tokens, otherwise a possibly empty list of InputText
        /// values (not OriginalInputText) whose term tag code is in the given set.
        /// </summary>
        public List<string> GetUnclassifiedTerms(HashSet<int> termTagCodesForUnclassifiedTerms)
        {
			List<string> result = null;
			if (InputPhrase != null && InputPhrase.Count > 0)
            {
				result = new List<string>();
				Term_Tag termTag;
				foreach (InputInfo phraseToken in InputPhrase)
                {
					termTag = phraseToken.GetTermTag();
					if (!String.IsNullOrEmpty(phraseToken.InputText)
							&& termTagCodesForUnclassifiedTerms.Contains(termTag.InternalCode))
                    {
						result.Add(phraseToken.InputText);
					}
				}
            }
			return result;
        }

		/// <summary>
		/// Works on the indexingInfo argument, not on this instance.
		/// </summary>
		public void GetMetapropertiesFromAuthoringInfo(AuthoringInfo indexingInfo, ref List<Meta> metaproperties, ref System.Text.StringBuilder logBuilder, bool ExtractValuesFromComplexPattern)
		{
			List<RestrictionInfo> validRestrictionInfos = null;
			// False flattens the accepted matches across all weights; true takes Item1 of every
			// complex-pattern entry.
			if (ExtractValuesFromComplexPattern == false)
			{
				if (indexingInfo.ValidPatterns != null)
				{
					validRestrictionInfos = indexingInfo.ValidPatterns.SelectMany(p => p.Value).ToList<RestrictionInfo>();
				}
			}
			else if (indexingInfo.ValidComplexPatterns != null)
			{
				validRestrictionInfos = new List<RestrictionInfo>();
				foreach (Tuple<List<RestrictionInfo>, Dictionary<int, List<AuthoringInfo>>> valueInfo in indexingInfo.ValidComplexPatterns.Values)
				{
					foreach (var validRestrictionInfo in valueInfo.Item1)
						validRestrictionInfos.Add(validRestrictionInfo);
				}
			}
			if (validRestrictionInfos != null)
			{
				// On success the caller's list is replaced by a new one, so earlier contents are
				// discarded.
				metaproperties = new List<Meta>();
				foreach (RestrictionInfo restriction in validRestrictionInfos)
				{
					if (restriction.METAs != null)
					{
						metaproperties.AddRange(restriction.METAs);
					}
				}
				if (metaproperties == null)
				{
					logBuilder.AppendLine(Resources.MetapropertiesIsNull);
				}
			}
			else
			{
				// With no source map, only a log line is written and the caller's list is left
				// untouched.
				logBuilder.AppendLine(Resources.ValidPatternsIsNull);
			}
		}

		/// <summary>
		/// Same source choice and replacement rules as the metaproperty extraction, applied to RSHP
		/// lists.
		/// </summary>
		public void GetRSHPsFromAuthoringInfo(AuthoringInfo indexingInfo, ref List<RSHP> rshps, ref System.Text.StringBuilder logBuilder, bool ExtractValuesFromComplexPattern)
		{
			List<RestrictionInfo> validRestrictionInfos = null;
			if (ExtractValuesFromComplexPattern == false)
			{
				if (indexingInfo.ValidPatterns != null)
				{
					validRestrictionInfos = indexingInfo.ValidPatterns.SelectMany(p => p.Value).ToList<RestrictionInfo>();
				}
			}
			else if (indexingInfo.ValidComplexPatterns != null)
			{
				validRestrictionInfos = new List<RestrictionInfo>();
				foreach (Tuple<List<RestrictionInfo>, Dictionary<int, List<AuthoringInfo>>> valueInfo in indexingInfo.ValidComplexPatterns.Values)
				{
					foreach (var validRestrictionInfo in valueInfo.Item1)
						validRestrictionInfos.Add(validRestrictionInfo);
				}
			}
			if (validRestrictionInfos != null)
			{
				rshps = new List<RSHP>();
				foreach (RestrictionInfo restriction in validRestrictionInfos)
				{
					if (restriction.RSHPs != null)
					{
						rshps.AddRange(restriction.RSHPs);
					}
				}
				if (rshps == null)
				{
					logBuilder.AppendLine(Resources.RshpsIsNull);
				}
			}
			else
			{
				logBuilder.AppendLine(Resources.ValidPatternsIsNull);
			}
		}
		/// <summary>
		/// One pass over the chosen restrictions fills both new lists; with no source map, both
		/// caller lists are left untouched.
		/// </summary>
		public void GetMetapropertiesAndRSHPsFromAuthoringInfo(AuthoringInfo indexingInfo, ref List<Meta> metaproperties, ref List<RSHP> rshps, ref System.Text.StringBuilder logBuilder, bool ExtractValuesFromComplexPattern)
		{
			List<RestrictionInfo> validRestrictionInfos = null;
			if (ExtractValuesFromComplexPattern == false)
			{
				if (indexingInfo.ValidPatterns != null)
				{
					validRestrictionInfos = indexingInfo.ValidPatterns.SelectMany(p => p.Value).ToList<RestrictionInfo>();
				}
			}
			else if (indexingInfo.ValidComplexPatterns != null)
			{
				validRestrictionInfos = new List<RestrictionInfo>();
				foreach (Tuple<List<RestrictionInfo>, Dictionary<int, List<AuthoringInfo>>> valueInfo in indexingInfo.ValidComplexPatterns.Values)
				{
					foreach (var validRestrictionInfo in valueInfo.Item1)
						validRestrictionInfos.Add(validRestrictionInfo);
				}
			}
			if (validRestrictionInfos != null)
			{
				metaproperties = new List<Meta>();
				rshps = new List<RSHP>();
				foreach (RestrictionInfo restriction in validRestrictionInfos)
				{
					if (restriction.METAs != null)
					{
						metaproperties.AddRange(restriction.METAs);
					}
					if (restriction.RSHPs != null)
					{
						rshps.AddRange(restriction.RSHPs);
					}
				}
				if (metaproperties == null)
				{
					logBuilder.AppendLine(Resources.MetapropertiesIsNull);
				}
				if (rshps == null)
				{
					logBuilder.AppendLine(Resources.RshpsIsNull);
				}
			}
			else
			{
				logBuilder.AppendLine(Resources.ValidPatternsIsNull);
			}
		}
	}
}
