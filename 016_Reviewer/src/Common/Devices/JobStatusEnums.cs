/*
 * Names device job status codes, with a DescriptionAttribute on each giving its readable text. The
 * using line imports System.ComponentModel for that attribute. Judging by the descriptions, J
 * codes cover the job as a whole, D codes cover disc writing and P codes cover label printing.
 * Each member's name spells its code. Its integer value is only its position in the list, so J011
 * is 7 and D000 is 13.
 */
using System.ComponentModel;

namespace Reviewer.Common.Devices
{
    public enum JobStatusEnums
    {
        /// <summary>
        /// Invalid is 0, the default value, and stands for a code that is not recognised.
        /// </summary>
        [Description("Invalid UPB status code")]
        Invalid,
        [Description("JOB finished")]
        J000,
        [Description("JOB file syntax error")]
        J001,
        [Description("JOB file access error")]
        J002,
        [Description("JOB file path error")]
        J003,
        [Description("Writing data copy error")]
        J004,
        [Description("Disc tray not open")]
        J005,
        /// <summary>
        /// The J0xx and J1xx members with "finished with errors" descriptions mark jobs that ended
        /// but hit a recorder, printer, format, disk, lock or system problem.
        /// </summary>
        [Description("JOB finished with errors (specified recorder cannot be used)")]
        J011,
        [Description("JOB finished with errors (specified printer cannot be used)")]
        J012,
        [Description("JOB finished with errors (specified disc format not supported)")]
        J021,
        [Description("JOB finished with errors (insufficient HDD space)")]
        J104,
        [Description("JOB finished with errors (Volume lock failed)")]
        J105,
        [Description("JOB finished with errors (System error")]
        J106,
        /// <summary>
        /// The disc-writing group starts here. D00x codes report progress, D01x codes report
        /// failures and D10x codes report drive problems.
        /// </summary>
        [Description("Data can be written")]
        D000,
        [Description("Data is currently being written")]
        D001,
        [Description("Data writing finished")]
        D002,
        [Description("Verifying")]
        D003,
        [Description("Finalizing")]
        D004,
        [Description("Data writing failed")]
        D011,
        [Description("Disc is not loaded")]
        D012,
        [Description("Out of disc space")]
        D013,
        [Description("Driver error occurred")]
        D014,
        [Description("Unsupported disc")]
        D015,
        [Description("Force eject occurred during data writing")]
        D016,
        [Description("Data writing drive not found")]
        D101,
        [Description("Data writing drive cannot be used")]
        D102,
        /// <summary>
        /// The label-printing group starts here. It splits into P00x, P01x and P10x codes in the
        /// same way as the D codes.
        /// </summary>
        [Description("Label printing available")]
        P000,
        [Description("Label is currently being printed")]
        P001,
        [Description("Label printing finished")]
        P002,
        [Description("Label printing failed (Hardware error)")]
        P011,
        [Description("Thermal head temperature is being adjusted")]
        P012,
        [Description("Printer error occurred")]
        P013,
        [Description("Force eject occurred during label printing")]
        P014,
        [Description("Printer device cannot be used")]
        P103
    }
}
