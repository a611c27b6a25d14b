/*
 * Base for one licensed edition or option: each subclass fills the protected feature list in its
 * constructor, and callers then query or prune that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Reviewer.Common.Activation
{
	public abstract class ActivationEntry : IEquatable<ActivationEntry>, IComparable<ActivationEntry>
	{
		public ActivationEntryType EntryType
		{
			get
			{
				return _entryType;
			}
		}

		public string Description
		{
			get
			{
				return _description;
			}
		}

		public void RemoveFeature(Feature feature)
		{
			Features.Remove(feature);
		}
		
		protected ActivationEntry(ActivationEntryType entryType)
		{
			_entryType			= entryType;
			Features			= new List<Feature>();
		}

		/// <summary>
		/// Equality looks only at the entry type, so two entries of the same type are equal even if
		/// their feature lists differ.
		/// </summary>
		public bool Equals(ActivationEntry other)
		{
			if (_entryType == other._entryType)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Orders entries by the declaration order of ActivationEntryType.
		/// </summary>
		public int CompareTo(ActivationEntry other)
		{
			return _entryType.CompareTo(other._entryType);
		}

		public virtual bool HasFeature(Feature feature)
		{
			return Features.Contains(feature);
		}

		private ActivationEntryType _entryType;
		protected List<Feature> Features;
		protected string _description;
	}

}
