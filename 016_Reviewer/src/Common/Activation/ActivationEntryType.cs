/*
 * Identifies each kind of activation entry; ActivationEntry equality and ordering use these values
 * in declaration order.
 */
namespace Reviewer.Common.Activation
{
	public enum ActivationEntryType
	{
		Activated,
		Administrator,
		CD,
		DuetOption,
		Embedded,
		EMR,
		Enterprise,
		Importer,
		MD,
		Obstetrics,
		RimageOption,
		RScan,
		SeOption,
		Standard,
		TwoDicom,
		PlusOption,
		SonyInternalOption,
		VertexViewer
	}
}
