/*
 * Feature sets for the editions and options the factory can create. Each constructor tags the
 * entry with its ActivationEntryType and lists the features it grants. The CD, EMR, Vertex and
 * Enterprise entries include Feature.Activated and so count as activated by edition alone, while
 * the others here need the Activated option bit. Lists that include DynamicConfiguration also make
 * InstallationInfo.IsValid require the stored installation id to match this machine.
 */
using System;


namespace Reviewer.Common.Activation
{
	/// <summary>
	/// Made for edition 1. It can browse discs and view, print and explore studies, but it has no
	/// send, import or export features.
	/// </summary>
	internal class ActivationEntryCd : ActivationEntry
	{
		public ActivationEntryCd()
			: base(ActivationEntryType.CD)
		{
			Features.Add(Feature.Activated);
			Features.Add(Feature.BrowseDisc);
			Features.Add(Feature.Configuration);
			Features.Add(Feature.DicomView);
			Features.Add(Feature.DicomWindowsPrint);
			Features.Add(Feature.ReadEncryptedPart10File);
			Features.Add(Feature.StudyExplorer);
			Features.Add(Feature.ViewXdm);
			Features.Add(Feature.ISyntax);
			Features.Add(Feature.ReadAmicasDisc);

			_description			= "Reviewer CD Edition";
		}
	}
	
	/// <summary>
	/// Made for edition 0xFF. It adds every value of Feature, so HasFeature is true for any feature
	/// while this entry is present, including values added to the enum later.
	/// </summary>
	public class ActivationEntryEnterprise : ActivationEntry
	{
		public ActivationEntryEnterprise()
			: base(ActivationEntryType.Enterprise)
		{

			// Enum.GetValues returns every defined value, including Feature.None.
			foreach (Feature feature in Enum.GetValues(typeof(Feature)))
			{
				Features.Add(feature);
			}

			_description = "Reviewer Enterprise Edition";
		}
	}

	/// <summary>
	/// Made for option bit 0x01. Its single feature is the one ActivationInfo.IsActivated looks for
	/// when deciding whether the trial applies.
	/// </summary>
	public class ActivationEntryActivated : ActivationEntry
	{
		public ActivationEntryActivated()
			: base(ActivationEntryType.Activated)
		{
			Features.Add(Feature.Activated);
			_description = "Activated";
		}
	}

	/// <summary>
	/// Made for edition 3. It is the longest fixed list in this file, covering acquisition,
	/// conversion, query, receive, retrieve, send, import, export and encrypted read and write. It
	/// does not list Feature.Activated, so this edition still needs the Activated option bit to
	/// leave the trial.
	/// </summary>
	public class ActivationEntryAdministrator : ActivationEntry
	{
		public ActivationEntryAdministrator()
			: base(ActivationEntryType.Administrator)
		{
			Features.Add(Feature.AquireTwain);
			Features.Add(Feature.BrowseDirectory);
			Features.Add(Feature.BrowseDisc);
			Features.Add(Feature.BrowseRemovable);
			Features.Add(Feature.Configuration);
			Features.Add(Feature.ConvertMixedDocumentFile);
			Features.Add(Feature.ConvertMixedImageFile);
			Features.Add(Feature.Deidentification);
			Features.Add(Feature.DicomQueryForExplorer);
			Features.Add(Feature.DicomQueryForReconciliation);
			Features.Add(Feature.DicomReceive);
			Features.Add(Feature.DicomRetrieve);
			Features.Add(Feature.DicomSend);
			Features.Add(Feature.DicomView);
			Features.Add(Feature.DicomWindowsPrint);
			Features.Add(Feature.DicomWorklist);
			Features.Add(Feature.AcuoHisRis);
			Features.Add(Feature.ExportDicomDevice);
			Features.Add(Feature.ExportDicomFileSystem);
			Features.Add(Feature.ExportDisc);
			Features.Add(Feature.ExportIrwf);
			Features.Add(Feature.ExportJpegFileSystem);
			Features.Add(Feature.ExportEldetec);
			Features.Add(Feature.ExportRemovableDicomFileSystem);
			Features.Add(Feature.ImportDicomCD);
			Features.Add(Feature.ImportLocalDicomFileSystem);
			Features.Add(Feature.ImportRemovableDicomFileSystem);
			Features.Add(Feature.LocalStudyExplorer);
			Features.Add(Feature.ReadEncryptedPart10File);
			Features.Add(Feature.RestrictedAccess);
			Features.Add(Feature.StudyExplorer);
			Features.Add(Feature.ViewXdm);
			Features.Add(Feature.WriteEncryptedPart10File);
			Features.Add(Feature.DynamicConfiguration);
			Features.Add(Feature.ISyntax);
			Features.Add(Feature.ReadAmicasDisc);

			_description = "Reviewer Administrator Edition";
		}
	}

	/// <summary>
	/// Made for edition 4. It is close to Administrator but has no TWAIN acquisition, conversion,
	/// IRWF or Eldetec export, ISyntax or ReadAmicasDisc. It adds ExportMyBabyCD, which no other
	/// fixed list here has.
	/// </summary>
	internal class ActivationEntryObstetrics : ActivationEntry
	{
		public ActivationEntryObstetrics()
			: base(ActivationEntryType.Obstetrics)
		{
			Features.Add(Feature.BrowseDirectory);
			Features.Add(Feature.BrowseDisc);
			Features.Add(Feature.BrowseRemovable);
			Features.Add(Feature.Configuration);
			Features.Add(Feature.Deidentification);
			Features.Add(Feature.DicomQueryForExplorer);
			Features.Add(Feature.DicomQueryForReconciliation);
			Features.Add(Feature.DicomReceive);
			Features.Add(Feature.DicomRetrieve);
			Features.Add(Feature.DicomSend);
			Features.Add(Feature.DicomView);
			Features.Add(Feature.DicomWindowsPrint);
			Features.Add(Feature.DicomWorklist);
			Features.Add(Feature.AcuoHisRis);
			Features.Add(Feature.ExportDicomDevice);
			Features.Add(Feature.ExportDicomFileSystem);
			Features.Add(Feature.ExportDisc);
			Features.Add(Feature.ExportJpegFileSystem);
			Features.Add(Feature.ExportMyBabyCD);
			Features.Add(Feature.ExportRemovableDicomFileSystem);
			Features.Add(Feature.ImportDicomCD);
			Features.Add(Feature.ImportLocalDicomFileSystem);
			Features.Add(Feature.ImportRemovableDicomFileSystem);
			Features.Add(Feature.LocalStudyExplorer);
			Features.Add(Feature.ReadEncryptedPart10File);
			Features.Add(Feature.RestrictedAccess);
			Features.Add(Feature.StudyExplorer);
			Features.Add(Feature.ViewXdm);
			Features.Add(Feature.WriteEncryptedPart10File);
			Features.Add(Feature.DynamicConfiguration);

			_description = "Reviewer Obstetrics Edition";
		}
	}

	
	/// <summary>
	/// Made for edition 6. Compared with Administrator it has no deidentification, worklist,
	/// reconciliation query, TWAIN acquisition or conversion, and it also does not grant
	/// Feature.Activated.
	/// </summary>
	internal class ActivationEntryMd : ActivationEntry
	{
		public ActivationEntryMd()
			: base(ActivationEntryType.MD)
		{
			Features.Add(Feature.BrowseDirectory);
			Features.Add(Feature.BrowseDisc);
			Features.Add(Feature.BrowseRemovable);
			Features.Add(Feature.Configuration);
			Features.Add(Feature.DicomQueryForExplorer);
			Features.Add(Feature.DicomReceive);
			Features.Add(Feature.DicomRetrieve);
			Features.Add(Feature.DicomSend);
			Features.Add(Feature.DicomView);
			Features.Add(Feature.DicomWindowsPrint);
			Features.Add(Feature.ExportDicomDevice);
			Features.Add(Feature.ExportDicomFileSystem);
			Features.Add(Feature.ExportDisc);
			Features.Add(Feature.ExportJpegFileSystem);
			Features.Add(Feature.ExportRemovableDicomFileSystem);
			Features.Add(Feature.ImportDicomCD);
			Features.Add(Feature.ImportLocalDicomFileSystem);
			Features.Add(Feature.ImportRemovableDicomFileSystem);
			Features.Add(Feature.LocalStudyExplorer);
			Features.Add(Feature.ReadEncryptedPart10File);
			Features.Add(Feature.RestrictedAccess);
			Features.Add(Feature.StudyExplorer);
			Features.Add(Feature.ViewXdm);
			Features.Add(Feature.WriteEncryptedPart10File);
			Features.Add(Feature.DynamicConfiguration);
			Features.Add(Feature.ISyntax);
			Features.Add(Feature.ReadAmicasDisc);
			
			_description = "Reviewer MD Edition";
		}
	}

	/// <summary>
	/// Made for edition 5. It is a minimal viewing and printing set plus WADO retrieval of Part 10
	/// files, and it grants Feature.Activated itself.
	/// </summary>
	public class ActivationEntryEmr : ActivationEntry
	{
		public ActivationEntryEmr()
			: base(ActivationEntryType.EMR)
		{
			Features.Add(Feature.Activated);
			Features.Add(Feature.DicomView);
			Features.Add(Feature.DicomWindowsPrint);
			Features.Add(Feature.WadoPart10Retrieve);

			_description = "Reviewer EMR Edition";
		}
	}

	/// <summary>
	/// Made for edition 7. It covers acquiring, converting and sending input, with no viewing or
	/// printing features in its list.
	/// </summary>
	public class ActivationEntryTwoDicom : ActivationEntry
	{
		public ActivationEntryTwoDicom()
			: base(ActivationEntryType.TwoDicom)
		{
			Features.Add(Feature.AquireTwain);
			Features.Add(Feature.Configuration);
			Features.Add(Feature.ConvertMixedDocumentFile);
			Features.Add(Feature.ConvertMixedImageFile);
			Features.Add(Feature.DicomQueryForExplorer);
			Features.Add(Feature.DicomQueryForReconciliation);
			Features.Add(Feature.DicomSend);
			Features.Add(Feature.DicomWorklist);
			Features.Add(Feature.AcuoHisRis);
			Features.Add(Feature.RestrictedAccess);
			Features.Add(Feature.StudyExplorer);
			Features.Add(Feature.DynamicConfiguration);
		}
	}

	/// <summary>
	/// Made for option bit 0x08 and adds a single export feature.
	/// </summary>
	internal class ActivationEntrySony : ActivationEntry
	{
		public ActivationEntrySony()
			: base(ActivationEntryType.SonyInternalOption)
		{
			Features.Add(Feature.ExportSonyUPB);
			_description = "Recording and printing to a Sony UPB";
		}
	}

	/// <summary>
	/// Made for edition 11. It is a viewing set that grants Feature.Activated and adds
	/// VertexLaunched, which no other fixed list here contains.
	/// </summary>
	internal class ActivationEntryVertexViewer : ActivationEntry
	{
		public ActivationEntryVertexViewer()
			: base(ActivationEntryType.VertexViewer)
		{
			Features.Add(Feature.Activated);
			Features.Add(Feature.DicomView);
			Features.Add(Feature.DicomWindowsPrint);
			Features.Add(Feature.ReadEncryptedPart10File);
			Features.Add(Feature.StudyExplorer);
			Features.Add(Feature.ViewXdm);
			Features.Add(Feature.VertexLaunched);
			Features.Add(Feature.BrowseDirectory);
			Features.Add(Feature.ISyntax);
			Features.Add(Feature.ReadAmicasDisc);

			_description		= "Reviewer Vertex Edition";
		}
	}

	/// <summary>
	/// Made for edition 10, which equals ActivationCodes.ProductCode numerically. Its list matches
	/// the TwoDicom entry without the two conversion features.
	/// </summary>
	public class ActivationEntryRScan : ActivationEntry
	{
		public ActivationEntryRScan()
			: base(ActivationEntryType.RScan)
		{
			Features.Add(Feature.AquireTwain);
			Features.Add(Feature.Configuration);
			Features.Add(Feature.DicomQueryForExplorer);
			Features.Add(Feature.DicomQueryForReconciliation);
			Features.Add(Feature.DicomSend);
			Features.Add(Feature.DicomWorklist);
			Features.Add(Feature.AcuoHisRis);
			Features.Add(Feature.RestrictedAccess);
			Features.Add(Feature.StudyExplorer);
			Features.Add(Feature.DynamicConfiguration);

			_description = "Reviewer R-Scan Edition";
		}
	}
}
