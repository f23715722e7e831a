/*
 * Stores clarifier data as singly linked node chains. ClarifierLoadedNode pairs a rule with the
 * head of its chain and requires both at construction. Disposing it clears the whole chain through
 * ClearList, while a node's own Dispose clears only that node.
 */
using System;
using System.Collections.Generic;

namespace Cake.Indexer.PatternsTree
{
	internal class ClarifierLoadedNode
	{
		internal ClarifierNode FirstClarifierNodeInList;
		internal Engine.ClarifierRule ClarifierRule;

		public ClarifierLoadedNode(Engine.ClarifierRule ClarifierRule, ClarifierNode FirstClarifierNodeInList)
		{
			// ArgumentException is thrown with the parameter name as its message.
			if (ClarifierRule == null)
				throw new ArgumentException("ClarifierRule");
			if (FirstClarifierNodeInList == null)
				throw new ArgumentException("FirstClarifierNodeInList");

			this.ClarifierRule = ClarifierRule;
			this.FirstClarifierNodeInList = FirstClarifierNodeInList;
		}

		internal void Dispose()
		{
			if (FirstClarifierNodeInList != null)
				ClarifierNode.ClearList(FirstClarifierNodeInList);
			FirstClarifierNodeInList = null;
			ClarifierRule = null;
		}
	}

	internal class ClarifierNode
	{
		internal string Key;
		internal int Position;
		internal ClarifierNode NextNode;
		internal Engine.ClarifierRule ClarifierRule;
		internal bool IsFirstNodeInList;
		internal HashSet<int> SubstituteCodes;

		internal Engine.ClarifierRule_BIT ClarifierRule_BIT;

		public ClarifierNode(string Key, int Position, Engine.ClarifierRule ClarifierRule, ClarifierNode NextNode, bool IsFirstNode, HashSet<int> SubstituteCodes, Engine.ClarifierRule_BIT ClarifierRule_Bit)
		{
			if (Key == null)
				throw new ArgumentException("Key");
			this.Key = Key;
			this.Position = Position;
			this.ClarifierRule = ClarifierRule;
			this.NextNode = NextNode;
			this.SubstituteCodes = SubstituteCodes;
			this.ClarifierRule_BIT = ClarifierRule_Bit;
		}

		internal void Dispose()
		{
			Key = null;
			Position = 0;
			NextNode = null;
			ClarifierRule = null;
			if (SubstituteCodes != null)
			{
				SubstituteCodes.Clear();
				SubstituteCodes = null;
			}

			if (ClarifierRule_BIT != null)
				ClarifierRule_BIT = null;
		}



		/// <summary>
		/// Recurses to the tail first and then clears each node on the way back, so recursion depth
		/// equals the chain length. Position and ClarifierRule_BIT are not reset here.
		/// </summary>
		internal static void ClearList(ClarifierNode FirstNode)
		{
			if (FirstNode != null)
			{
				if (FirstNode.NextNode != null)
					ClearList(FirstNode.NextNode);

				FirstNode.ClarifierRule = null;
				FirstNode.NextNode = null;
				FirstNode.Key = null;
				if (FirstNode.SubstituteCodes != null)
				{
					FirstNode.SubstituteCodes.Clear();
					FirstNode.SubstituteCodes = null;
				}
			}
		}


	}
}
