namespace LorbeRio.Common.Lib.PDU
{
    using System;

    /// <summary>
    /// An enumaration that defines the SCU and/or SCP roles of a remote entity
    /// for a particular SOP Class.
    /// <para/>
    /// Reference: PS3.8 Sect. D.3.3.4 and Annex D.4
    /// </summary>
    [Flags]
    public enum ScuScpRoleFlags
    {
        /// <summary>
        /// Zero means neither role, so test a role with a bitwise AND rather than equality.
        /// </summary>
        None,
        AllowScuRole = 0x01,
        AllowScpRole = 0x02
    }
}
