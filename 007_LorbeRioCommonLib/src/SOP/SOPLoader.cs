/*
 * Loads SOP factory plugins and keeps a static map from SOP class name to factory and SCU/SCP role
 * flags. Open reads each XML descriptor in the Assemblies directory, loads the assembly it names,
 * creates every type that implements ISOPFactory, and calls its Load with the descriptor's
 * assembly node and this loader. Through that loader a factory can call BindSOPClass, which fills
 * the map that GetSOPFactory and GetScuScpRoles read. All state is static, so every SOPLoader
 * instance shares it. Close calls Unload on each bound factory and then empties both collections.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using LorbeRio.Logger;

namespace LorbeRio.Common.Lib.SOP
{
    public class SOPLoader
    {
        #region Private Member

        /// <summary>
        /// A value type, so a copy read from the map does not change the stored entry.
        /// </summary>
        internal struct SOPInfo
        {
            public ISOPFactory Factory;
            public PDU.ScuScpRoleFlags RoleFlags;
        }

        /// <summary>
        /// Keyed by SOP class name with the default case-sensitive string comparison; the first
        /// binding for a name is kept.
        /// </summary>
        private static Dictionary<string, SOPInfo> s_Map = new Dictionary<string, SOPInfo>();

        /// <summary>
        /// Each factory that has bound at least one SOP class, listed once; these are the ones
        /// UnloadSOPs calls.
        /// </summary>
        private static List<ISOPFactory> s_SopManagers = new List<ISOPFactory>();

        #endregion Private Member

        #region Public Properties
        public static List<ISOPFactory> SopManagers
        {
            get { return s_SopManagers; }
        }
        #endregion Public Properties

        #region Public Methods
        public SOPLoader()
        {
        }

        /// <summary>
        /// Returns null for a name that was never bound.
        /// </summary>
        internal static ISOPFactory GetSOPFactory(string sopName)
        {
            if (!s_Map.ContainsKey(sopName))
                return null;

            SOPInfo info = s_Map[sopName];
            return info.Factory;
        }

        /// <summary>
        /// Returns ScuScpRoleFlags.None for a name that was never bound.
        /// </summary>
        internal static PDU.ScuScpRoleFlags GetScuScpRoles(string sopName)
        {
            if (!s_Map.ContainsKey(sopName))
                return PDU.ScuScpRoleFlags.None;

            SOPInfo info = s_Map[sopName];
            return info.RoleFlags;
        }

        /// <summary>
        /// Unload runs on every factory before the lists are cleared, so a factory can still be
        /// looked up while it unloads.
        /// </summary>
        internal static void UnloadSOPs()
        {
            // First unload all SOP Managers
            foreach (ISOPFactory sop in s_SopManagers)
            {
                sop.Unload();
            }
            s_SopManagers.Clear();
            s_Map.Clear();
        }

        public void Close()
        {
            UnloadSOPs();
        }

        /// <summary>
        /// The factory is recorded even when the class name is already taken; a duplicate name
        /// keeps its first factory and roles, and the new ones are dropped.
        /// </summary>
        public void BindSOPClass(ISOPFactory sop, string sopClass, PDU.ScuScpRoleFlags roleFlags)
        {
            if (!s_SopManagers.Contains(sop))
            {
                s_SopManagers.Add(sop);
            }

            // Left at default by a failed TryGetValue, then filled in and added as a new entry.
            SOPInfo info;
            if (s_Map.TryGetValue(sopClass, out info))
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Warn))
                {
                    LogMsg.Warn(LogInfo.Subsystem, "SOP '{0}' already bound to {1}. Failed bind to {2}", sopClass, info.ToString(), sop.ToString());
                    return;
                }
            }
            else
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
                {
                    LogMsg.Info(LogInfo.Subsystem, "Binding SOP '{0}' to interface {1}", sopClass, sop.ToString());
                }
                info.Factory = sop;
                info.RoleFlags = roleFlags;
                s_Map.Add(sopClass, info);
            }
        }

        public void Open()
        {
            // SOP assembly root directory
            string sopAssemblyDir = null;
            try
            {
                // The path carries a {config} placeholder and goes through Global.Path; any
                // failure there logs an error and aborts the whole load.
                sopAssemblyDir = System.IO.Path.Combine("{config}", "Assemblies");
                sopAssemblyDir = Global.Path(sopAssemblyDir);
            }
            catch (Exception e)
            {
                if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                {
                    LogMsg.Error(LogInfo.Subsystem, "SOP loader failed because " + e.Message);
                    LogMsg.Error(LogInfo.Subsystem, e);
                }
                return;
            }
            
            if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
            {
                LogMsg.Info(LogInfo.Subsystem, "Loading SOP assemblies from directory '{0}'", sopAssemblyDir);
            }

            // Not inside a try, so a missing directory throws out of Open to the caller.
            string[] fileNames = System.IO.Directory.GetFiles(sopAssemblyDir, "*.xml");
            foreach (string xmlFile in fileNames)
            {
                string xmlName = System.IO.Path.Combine(sopAssemblyDir, xmlFile);
                // Each descriptor has its own try, so a bad file is logged and the loop moves on
                // to the next one.
                try
                {
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
                    {
                        LogMsg.Info(LogInfo.Subsystem, "Loading SOP assembly from file '{0}'", xmlName);
                    }
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, no external DTDs or entities are fetched while the
                    // descriptor loads.
                    doc.XmlResolver = null;
                    doc.Load(xmlName);
                    if (doc.DocumentElement == null)
                    {
                        // We have an error, the XmlDocument failed to load properly
                        string msg = String.Format("SOP loader failure. Malformed Xml document {0}", xmlName);
                        throw new System.ApplicationException(msg);
                    }
                    XmlNode asmNode = doc.DocumentElement["assembly"];
                    // ReSharper disable ConditionIsAlwaysTrueOrFalse
                    if (asmNode == null)
                    {
                        // SOP XML file must have an 'assembly' node. Error since missing
                        string msg = String.Format("SOP loader failure. Xml document {0} missing 'assembly' node", xmlName);
                        throw new System.ApplicationException(msg);
                    }
                    // ReSharper restore ConditionIsAlwaysTrueOrFalse
                    string asmName =  Global.Path(asmNode.Attributes["name"].Value);
                    // A relative name resolves against the process's current working directory.
                    asmName = System.IO.Path.GetFullPath(asmName);
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
                    {
                        LogMsg.Info(LogInfo.Subsystem, "Loading assembly '{0}'", asmName);
                    }
                    Assembly xmlAsm = Assembly.LoadFrom(asmName);
                    AssemblyName sopAssemblyName = xmlAsm.GetName();
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
                    {
                        LogMsg.Info(LogInfo.Subsystem, "Loading assembly '{1}', version '{2}'", 
                                                        asmName, sopAssemblyName.Name, sopAssemblyName.Version.ToString() );
                    }
                    // Type load failures from GetTypes are caught by the outer catch, skipping
                    // every factory in that assembly.
                    Type[] types = xmlAsm.GetTypes();
                    foreach (Type type in types)
                    {
                        Type[] interfaces = type.GetInterfaces();
                        foreach (Type loaded in interfaces)
                        {
                            if (loaded == typeof(SOP.ISOPFactory))
                            {
                                if (LogInfo.Subsystem.CheckLevel(LogLevel.Info))
                                {
                                    LogMsg.Info(LogInfo.Subsystem, "Instantiating ISOPFactory Interface '{0}' in '{1}'", type.FullName, asmName);
                                }
                                // Load receives the assembly node and this loader, in that order,
                                // by reflection.
                                Object[] parms = new Object[2];
                                parms[0] = asmNode;
                                parms[1] = this;
                                try
                                {
                                    // Requires a public parameterless constructor. The instance is
                                    // not kept here; it stays reachable only if its Load binds it.
                                    Object sop = Activator.CreateInstance(type);

                                    // Looked up by name alone; if no public Load exists the call
                                    // below throws and the generic catch logs it.
                                    MethodInfo load = type.GetMethod("Load");
                                    load.Invoke(sop, parms);
                                    // Leaves only the interface loop, which ends anyway once the
                                    // match is found; the next type is still checked.
                                    break;

                                }
                                catch (TargetInvocationException te)
                                {
                                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                                    {
                                        String msg = "";
                                        msg += String.Format("Error Loading '{0}'. ", asmName);
                                        msg += String.Format("\r\nReason '{0}'", te.Message);
                                        msg += String.Format("\r\nOriginating Reason '{0}'", te.InnerException.Message);
                                        msg += String.Format("\r\nOriginating Reason '{0}'", te.InnerException.Message);
                                        msg += String.Format("\r\nOriginating Stack Trace\r\n'{0}'", te.InnerException.StackTrace);
                                        LogMsg.Error(LogInfo.Subsystem, msg);
                                        LogMsg.Error(LogInfo.Subsystem, te);
                                    }
                                    break;
                                }
                                catch (Exception e)
                                {
                                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                                    {
                                        LogMsg.Error(LogInfo.Subsystem, "Error Loading '{0}'. Reason '{1}'", asmName, e.Message);
                                        LogMsg.Error(LogInfo.Subsystem, e);
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    if (LogInfo.Subsystem.CheckLevel(LogLevel.Error))
                    {
                        LogMsg.Error(LogInfo.Subsystem, "Error Loading '{0}'. Reason '{1}'", xmlName, e.Message);
                        LogMsg.Error(LogInfo.Subsystem, e);
                    }
                }
            }
            if (LogInfo.Subsystem.CheckLevel(LogLevel.Trace))
            {
                LogMsg.Trace(LogInfo.Subsystem, "Done Loading SOP's");
            }
        }

        #endregion Public Methods
    }
} //namespace LorbeRio.Common.Lib.SOP
