/*
 * Entry types for the Embedded and Importer editions and for add-on options. Each constructor
 * passes its entry type to the base and lists the features it unlocks, which
 * ActivationInfo.HasFeature then searches.
 */
namespace Reviewer.Common.Activation
{
	/// <summary>
	/// Created by the factory for edition 8. It is the one entry in this file that grants
	/// Feature.Activated, so it keeps the trial from expiring.
	/// </summary>
	public class ActivationEntryEmbedded : ActivationEntry
	{
		public ActivationEntryEmbedded()
			: base(ActivationEntryType.Embedded)
		{
			Features.Add(Feature.Activated);
			Features.Add(Feature.BrowseDisc);
			Features.Add(Feature.DicomView);
			Features.Add(Feature.DicomWindowsPrint);
			Features.Add(Feature.ExportDicomFileSystem);
			Features.Add(Feature.ReadEncryptedPart10File);
			Features.Add(Feature.StudyExplorer);
			Features.Add(Feature.ViewXdm);

			_description = "Reviewer Embedded Edition";
		}
	}

	/// <summary>
	/// Created for edition 9. It lacks Feature.Activated, so unless the activated option bit is
	/// also set, ActivationInfo.IsTrialExpired can still report the trial as over.
	/// </summary>
	public class ActivationEntryImporter : ActivationEntry
	{
		public ActivationEntryImporter()
			: base(ActivationEntryType.Importer)
		{
			Features.Add(Feature.ExportRemovableDicomFileSystem);
			Features.Add(Feature.ExportDicomFileSystem);
			Features.Add(Feature.BrowseDirectory);
			Features.Add(Feature.BrowseDisc);
			Features.Add(Feature.BrowseRemovable);
			Features.Add(Feature.Configuration);
			Features.Add(Feature.Deidentification);
			Features.Add(Feature.DicomQueryForReconciliation);
			Features.Add(Feature.DicomSend);
			Features.Add(Feature.DicomView);
			Features.Add(Feature.DicomWindowsPrint);
			Features.Add(Feature.DicomWorklist);
			Features.Add(Feature.AcuoHisRis);
			Features.Add(Feature.ExportDicomDevice);
			Features.Add(Feature.ExportDicomFileSystem);
			Features.Add(Feature.ExportIrwf);
			Features.Add(Feature.ExportEldetec);
			Features.Add(Feature.ReadEncryptedPart10File);
			Features.Add(Feature.RestrictedAccess);
			Features.Add(Feature.StudyExplorer);
			Features.Add(Feature.ViewXdm);
			Features.Add(Feature.DynamicConfiguration);
			Features.Add(Feature.ISyntax);
			Features.Add(Feature.ReadAmicasDisc);

			_description = "Reviewer Importer Edition";
		}
	}

	/// <summary>
	/// The Duet, Se and Plus entries come from option bits 0x02, 0x04 and 0x10. They can sit
	/// alongside any edition entry and add their features to it.
	/// </summary>
	public class ActivationEntryDuet : ActivationEntry
	{
		public ActivationEntryDuet() : base(ActivationEntryType.DuetOption)
		{
			Features.Add(Feature.ExportDuet);
			_description = "Recording and printing to an attached DUET";
		}
	}

	public class ActivationEntrySe : ActivationEntry
	{
		public ActivationEntrySe()
			: base(ActivationEntryType.SeOption)
		{
			Features.Add(Feature.ExportSe);
			_description = "Recording and printing to an attached SE";
		}
	}

	/// <summary>
	/// Its type is RimageOption, for which ActivationCodes defines no option bit.
	/// </summary>
	public class ActivationEntryRimage : ActivationEntry
	{
		public ActivationEntryRimage()
			: base(ActivationEntryType.RimageOption)
		{
			Features.Add(Feature.ExportRimage);
			_description = "Recording and printing to an attached Rimage Autoloader";
		}
	}

	/// <summary>
	/// Grants two features that some editions already list, so an edition without them can gain
	/// them through this option.
	/// </summary>
	public class ActivationEntryPlus : ActivationEntry
	{
		public ActivationEntryPlus()
			: base(ActivationEntryType.PlusOption)
		{
			Features.Add(Feature.ISyntax);
			Features.Add(Feature.ReadAmicasDisc);
			_description = "Ability to read non-DICOM PHI files";
		}
	}
}
