using System;
using System.Data.Services.Client;
using System.Data.Services.Common;

namespace Pririren.DataService.AcuoPatientInfo
{
    /// <summary>
    /// Client context of the HIS/RIS patient-information data service: the scheduled procedures
    /// with their patients, as AcuoHisRisUser reads them.
    /// </summary>
    public class AREntities : DataServiceContext
    {
        public AREntities(Uri serviceRoot)
            : base(serviceRoot)
        {
        }

        public DataServiceQuery<T_HISRISEVENTINFO_RIS> T_HISRISEVENTINFO_RIS
        {
            get { return CreateQuery<T_HISRISEVENTINFO_RIS>("T_HISRISEVENTINFO_RIS"); }
        }
    }

    /// <summary>
    /// One scheduled procedure.
    /// </summary>
    [DataServiceKey("RIS_REQUESTEDPROCEDUREID")]
    public class T_HISRISEVENTINFO_RIS
    {
        public string RIS_MODALITY { get; set; }
        public string RIS_REFFERINGPHYSICIAN { get; set; }
        public string RIS_REQPROCDESCRIPTION { get; set; }
        public string RIS_REQUESTEDPROCEDUREID { get; set; }
        public string RIS_SCHEDACCESSIONNUMBER { get; set; }
        public string RIS_SCHEDSTATIONAETITLE { get; set; }
        public DateTime? RIS_SCHEDPROCSTARTDATE { get; set; }
        public DateTime? RIS_SCHEDPROCSTARTTIME { get; set; }
        public T_HISRISPATIENTINFO_HRP T_HISRISPATIENTINFO_HRP { get; set; }
    }

    /// <summary>
    /// The patient of a scheduled procedure.
    /// </summary>
    [DataServiceKey("HRP_SCHEDPATIENTID")]
    public class T_HISRISPATIENTINFO_HRP
    {
        public string HRP_SCHEDPATIENTID { get; set; }
        public string HRP_SCHEDPATIENTNAME { get; set; }
        public string HRP_SCHEDSEX { get; set; }
        public DateTime? HRP_SCHEDPATIENTBIRTHDAY { get; set; }
    }
}
