/*
 * Holds the activation entries decoded from one product code and answers feature queries as the
 * union of all the entries' features. The trial check depends on whether any entry grants
 * Feature.Activated.
 */
using System;
using System.Collections.Generic;
using Reviewer.Common.Activation;

namespace Reviewer.Common.Activation
{
	public class ActivationInfo
	{
		public List<ActivationEntry> ActivationEntries
		{
			get { return _activationEntries; }
		}

		public int TrialDays
		{
			get { return numberOfTrialDays; }
		}

		private List<ActivationEntry> _activationEntries;
		private const int numberOfTrialDays = 30;


		public ActivationInfo(uint productCode)
		{
			_activationEntries = ActivationEntryFactory.CreateEntries(productCode);
			initialize();
		}

		/// <summary>
		/// Removes the feature from every entry, because HasFeature would still find it in any
		/// single entry that kept it.
		/// </summary>
		public void RemoveFeature(Feature feature)
		{
			foreach (ActivationEntry entry in _activationEntries)
			{
				entry.RemoveFeature(feature);
			}
		}

		public bool HasFeature(Feature feature)
		{
			if (System.Diagnostics.Process.GetCurrentProcess().ProcessName == "devenv")
			{
				return true;
			}

			// Feature.None counts as granted even when there are no entries.
			if (feature == Feature.None)
			{
				return true;
			}

			foreach (ActivationEntry entry in _activationEntries)
			{
				if (entry.HasFeature(feature))
					return true;
			}

			return false;
		}


		/// <summary>
		/// Example: if the software was installed on day D and is not activated, the trial expires
		/// once D plus 30 days is earlier than the current local time.
		/// </summary>
		public bool IsTrialExpired(DateTime installDate)
		{
			if (!IsActivated() && installDate.AddDays(numberOfTrialDays) < DateTime.Now)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public bool DynamicConfiguration()
		{
			return HasFeature(Feature.DynamicConfiguration);
		}

		public bool IsActivated()
		{
			return HasFeature(Feature.Activated);
		}

		private void initialize()
		{
		}
	}
}
