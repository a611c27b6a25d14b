/*
 * Builds or upgrades a SQL Server database over OLE DB from XML definitions of tables,
 * constraints, indices, foreign keys and stored procedures. LoadSqlData first sorts the XML nodes
 * into five lists. ExecuteUpdate then reads the current version through a connection taken from
 * the config file, asks the user to confirm, and calls UpdateConfig. UpdateConfig creates the
 * catalog on master if needed, sets database options and writes a fresh connection string back
 * into the config file. ExecuteUpdate then reconnects and, on the shared m_Cnn and m_Tran, drops
 * the listed objects and re-adds them in dependency order, with virtual hooks between the stages,
 * and finally records the new version in a Version stored procedure.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Net;

namespace LorbeRio.Config.Lib
{
	/// <summary>
	/// Callers fill the definition lists with LoadSqlData before calling ExecuteUpdate. Subclasses
	/// can plug in work through PreUpdate, Update and PostUpdate, which ExecuteUpdate calls at
	/// fixed points.
	/// </summary>
	public class DBUpdater
	{
		/// <summary>
		/// Created only inside ExecuteUpdate. Every step method calls SetOperation on it, so those
		/// methods must not run before ExecuteUpdate has shown the form.
		/// </summary>
		protected FrmSqlProgress	m_FrmSqlProgress;

		private string				m_ConfigPath;		// path to config file.
		/// <summary>
		/// Slash-separated element names inside the config file. The segments before the last are
		/// walked from the document element, and the last names the element that holds a
		/// connectionstring child; that element is created when missing.
		/// </summary>
		private string				m_NodePath;
		/// <summary>
		/// An empty value means Data Source is the host alone. In interactive mode it is
		/// overwritten from the login dialog in Update(bool).
		/// </summary>
		private string				m_SqlInstance;
		/// <summary>
		/// Used as the database name for drop, create and options, and as the Initial Catalog of
		/// every connection string built here.
		/// </summary>
		private string				m_SqlCatalog;
		/// <summary>
		/// Always "localhost" in the connection string. GetOleDbConnection replaces that text with
		/// the machine name before opening.
		/// </summary>
		private string				m_SqlHost;
		/// <summary>
		/// Machine name, looked up once. It forms the domain part of the Windows account that is
		/// granted db_owner on a newly created database.
		/// </summary>
		private string				m_LocalHost;
		/// <summary>
		/// Set as CommandTimeout on every command built by ExecuteQuery and ExecuteNonQuery. The
		/// command in GetVersion keeps its default timeout.
		/// </summary>
		private int					m_SqlTimeout = 108000000;
		/// <summary>
		/// These five lists hold XmlNode references in the order LoadSqlData added them and are
		/// never cleared. The delete steps and the add steps walk the same lists, so each item is
		/// dropped and then recreated.
		/// </summary>
		private ArrayList			m_Tables = new ArrayList();
		private ArrayList			m_ForeignKeys = new ArrayList();
		private ArrayList			m_Constraints = new ArrayList();
		private ArrayList			m_Indices = new ArrayList();
		private ArrayList			m_Procedures = new ArrayList();
		/// <summary>
		/// Written by CreateVersion. -1 means no Version procedure is written.
		/// </summary>
		private int					m_NewVersion = -1;
		/// <summary>
		/// Set by GetVersion at the start of ExecuteUpdate. It stays -1 when no connection could be
		/// made or the Version procedure could not be read.
		/// </summary>
		private int					m_CurrentVersion = -1;

		/// <summary>
		/// m_Cnn and m_Tran are shared by all step methods. m_Tran stays null unless UseTransaction
		/// is set, and commands then run without a transaction.
		/// </summary>
		protected OleDbConnection	m_Cnn;
		protected OleDbTransaction	m_Tran;

		/// <summary>
		/// When true, ExecuteUpdate runs DBStripper on the open connection and transaction before
		/// any delete step.
		/// </summary>
		private bool				m_StripFlag = false;
		public bool StripFlag	{
			get		{ return m_StripFlag; }
			set		{ m_StripFlag = value; } }

		public int NewVersion
		{
			get { return m_NewVersion; }
		}
		
		public int CurrentVersion
		{
			get { return m_CurrentVersion; }
		}

		/// <summary>
		/// The transaction covers the stripper, the delete and add steps and the Update and
		/// PostUpdate hooks. Database creation, option settings and the version write use separate
		/// connections with no transaction.
		/// </summary>
		private bool m_UseTransaction = false;
		public bool UseTransaction
		{
			get { return m_UseTransaction; }
			set { m_UseTransaction = value; }
		}

		/// <summary>
		/// Receives the caller label and the full SQL text before each command built by
		/// ExecuteQuery or ExecuteNonQuery runs.
		/// </summary>
		public delegate void LogDelegate(string msg);
		private LogDelegate	m_Log;
		public LogDelegate	Log {
			get { return m_Log; }
			set { m_Log = value; } }

		/// <summary>
		/// When true, Update(bool) drops the catalog on master before the existence check, so the
		/// database is always created from scratch.
		/// </summary>
		private bool m_DropDatabase= false;
		public bool DropDatabase
		{
			get { return m_DropDatabase; }
			set { m_DropDatabase = value; }
		}

		/// <summary>
		/// Gates the confirmation boxes in ExecuteUpdate, the login dialog and the directory
		/// dialog. The orphan-row prompt in AddForeignKeys and the retry and abort prompts in
		/// Update(bool) appear whatever this is set to.
		/// </summary>
		private bool m_Query = true;
		public bool Query
		{
			get { return m_Query; }
			set { m_Query = value; }
		}

		/// <summary>
		/// Only stores settings and looks up the host name; no connection is opened here. A
		/// newVersion of -1 makes CreateVersion skip writing a version.
		/// </summary>
		public DBUpdater(string configPath, 
						string nodePath, 
						string defaultInstance, 
						string defaultCatalog,
						int newVersion)
		{
			m_ConfigPath = configPath;
			m_NodePath = nodePath;
			m_SqlInstance = defaultInstance;
			m_SqlCatalog = defaultCatalog;
			m_NewVersion = newVersion;
			m_SqlHost = "localhost";

			 m_LocalHost = Dns.GetHostName();
		}

		/// <summary>
		/// Returns the text of the first child element named child; the XmlNode indexer matches
		/// that name case-sensitively. A missing child throws, so an incomplete definition stops
		/// the whole update at that point.
		/// </summary>
		private string GetString(XmlNode node, string child)
		{


			XmlNode n = node[child];
			if (n == null)
			{
				throw new ApplicationException(string.Format("Missing child node '{0}'", child));
			}

			return(n.InnerText);

		}

		/// <summary>
		/// Child tags are matched case-insensitively. Every sql child is appended with a CRLF to
		/// build one batch, and if there are several name children the last one wins. The progress
		/// line is still set when the batch is empty, but nothing is executed.
		/// </summary>
		private void AddItem(string caller, XmlNode item)
		{
			string name = "Unknown";
			string sql = "";
			
			foreach(XmlNode node in item)
			{
				switch(node.Name.ToUpper().Trim())
				{
					case	"SQL":
						sql += node.InnerText;
						sql += "\r\n";
						break;

					case	"NAME":
						name = node.InnerText;
						break;
				}
			}

			// The caller label becomes a format string. For example, "Add Index" with name IX_A
			// shows "Add Index IX_A".
			m_FrmSqlProgress.SetOperation(caller + " {0}", name);

			if (sql.Length > 0)
			{
				ExecuteNonQuery(caller, sql, m_Cnn, m_Tran);
			}
		}

		/// <summary>
		/// Runs first among the deletions, so AddProcedures at the end can recreate each procedure
		/// under the same name.
		/// </summary>
		private void DeleteProcedures()
		{
			m_FrmSqlProgress.SetOperation("Deleting old stored procedures");

			foreach(XmlNode item in m_Procedures)
			{
				string	name = GetString(item, "name");			

				string sql = "";
				sql += string.Format("IF EXISTS\r\n");
				// The existence check matches any sysobjects row with that name, whatever its
				// type. The check is what lets this step pass on a first install, when no
				// procedure exists yet.
				sql += string.Format("(SELECT name FROM sysobjects WHERE name = '{0}')\r\n", name);
				sql += string.Format("DROP PROCEDURE {0}\r\n", name);
				ExecuteNonQuery("Delete Stored Procedure", sql, m_Cnn, m_Tran);
			}
		}

		/// <summary>
		/// Drops every database column of this table that has no column child with the same name in
		/// the XML. A table that does not yet exist returns no schema rows, so nothing is dropped.
		/// </summary>
		private void DeleteUnusedColumnsFromTable(XmlNode tableNode)
		{
			string			tableName = GetString(tableNode, "name");

			// The Columns restriction slots are catalog, schema, table and column. Only the table
			// is set, so every column of that table is returned.
			object[] catFilter = new object[4];

			catFilter[2] = tableName;

			DataTable columnsTable = m_Cnn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, catFilter);
			foreach(DataRow rowNode in columnsTable.Rows)
			{
				// found starts true and becomes false when the XML lists the column, so true here
				// means the column is absent from the XML. Example: the database has A, B and C
				// and the XML lists A and C, so only B is dropped.
				bool found = true;
				string columnName = ((string) rowNode["COLUMN_NAME"]).Trim();

				foreach(XmlNode xmlColumnNode in tableNode)
				{
					if (xmlColumnNode.Name.ToUpper().Trim() != "COLUMN")
					{
						continue;
					}

					// Both names are trimmed, and the comparison is case-sensitive.
					string xmlColumnName = GetString(xmlColumnNode, "name").Trim();

					if (xmlColumnName == columnName)
					{
						found = false;
						break;
					}
				}

				if (found)
				{
					//ALTER TABLE [ database_name . [ schema_name ] . | schema_name . ] table_name 
					//{ 
					//	ALTER COLUMN column_name 
					//	{ 
					//	  [ type_schema_name. ] type_name [ ( { precision [ , scale ] | max } ) ] 
					//		[ COLLATE < collation_name > ] [ NULL | NOT NULL ] 
					//	  | {ADD | DROP } ROWGUIDCOL | PERSISTED
					//	} 
					//	| ADD 
					//	  [ <column_definition> | column_name AS computed_column_expression 
					//		| <table_constraint> ] [ ,...n ] 
					//	| DROP 
					//	  { [ CONSTRAINT ] constraint_name 
					//	 | COLUMN [ IF EXISTS ] column_name } [ ,...n ] 
					//	 | WITH 
					//	 ( <check_option> ) [ ,...n ]
					//}

					string sql = string.Format("ALTER TABLE {0} DROP COLUMN {1}",  tableName, columnName);
					// The schema rows were already read into a DataTable, so dropping a column
					// inside this loop does not change the rows being iterated.
					ExecuteNonQuery("Drop Column", sql, m_Cnn, m_Tran);
				}
			}

		}

		/// <summary>
		/// Runs last among the deletions, after the procedure, foreign key, constraint and index
		/// drops that could refer to a column.
		/// </summary>
		private void DeleteColumns()
		{
			m_FrmSqlProgress.SetOperation("Deleting unused columns in tables");

			foreach(XmlNode item in m_Tables)
			{
				DeleteUnusedColumnsFromTable(item);
			}
		}

		/// <summary>
		/// Runs after every table, constraint, index and foreign key has been added.
		/// </summary>
		private void AddProcedures()
		{
			foreach(XmlNode item in m_Procedures)
			{
				AddItem("Add Procedure", item);
			}
		}

		/// <summary>
		/// The sysindexes check matches the index name on any table. The DROP uses the table.index
		/// form built from the table element.
		/// </summary>
		private void DeleteIndices()
		{
			m_FrmSqlProgress.SetOperation("Deleting table indices");

			foreach(XmlNode item in m_Indices)
			{
				string	name = GetString(item, "name");			
				string	table = GetString(item, "table");

				string sql = "";
				sql += string.Format("IF EXISTS\r\n");
				sql += string.Format("(\r\n");
				sql += string.Format("SELECT name FROM sysindexes\r\n");
				sql += string.Format("WHERE (name = '{0}')\r\n", name);			
				sql += string.Format(")\r\n");
				sql += string.Format("DROP INDEX {0}.{1}\r\n", table, name);
				ExecuteNonQuery("Delete Index", sql, m_Cnn, m_Tran);
			}
		}

		/// <summary>
		/// Indices are added after tables and constraints, so the columns they cover exist by then.
		/// </summary>
		private void AddIndices()
		{
			foreach(XmlNode item in m_Indices)
			{
				AddItem("Add Index", item);
			}
		}

		/// <summary>
		/// Looks up the key by name under dbo and drops it from the childtable element's table, so
		/// an absent key is skipped rather than raising an error.
		/// </summary>
		private void DeleteForeignKeys()
		{
			m_FrmSqlProgress.SetOperation("Deleting foreign keys");

			foreach(XmlNode item in m_ForeignKeys)
			{
				string constraint = GetString(item, "name");
				string	childTable = GetString(item, "childtable");

				string sql = "";
				sql += string.Format("IF EXISTS\r\n");
				sql += string.Format("(select * from dbo.sysobjects where id = object_id(N'[dbo].[{0}]'))\r\n", constraint);
				sql += string.Format("ALTER TABLE [dbo].[{0}] DROP CONSTRAINT {1}\r\n", childTable, constraint);
				ExecuteNonQuery("Delete Foreign Key", sql, m_Cnn, m_Tran);
			}
		}

		/// <summary>
		/// Same pattern as DeleteForeignKeys, but the owning table comes from the table element.
		/// </summary>
		private void DeleteConstraints()
		{
			m_FrmSqlProgress.SetOperation("Deleting table constraints");

			foreach(XmlNode item in m_Constraints)
			{
				string constraint = GetString(item, "name");			
				string	table = GetString(item, "table");

				string sql = "";
				sql += string.Format("IF EXISTS\r\n");
				sql += string.Format("(select * from dbo.sysobjects where id = object_id(N'[dbo].[{0}]'))\r\n", constraint);
				sql += string.Format("ALTER TABLE [dbo].[{0}] DROP CONSTRAINT {1}\r\n", table, constraint);
				ExecuteNonQuery("Delete Constraint", sql, m_Cnn, m_Tran);
			}
		}

		/// <summary>
		/// For each table in the list, the table is created if absent and any XML column missing
		/// from the database is added. Existing columns are never altered, even when their XML
		/// definition differs.
		/// </summary>
		private void AddTables()
		{
			foreach(XmlNode item in m_Tables)
			{
				m_FrmSqlProgress.SetOperation("Adding new tables");
				string name = GetString(item, "name");

				object[] catFilter = new object[4];

				catFilter[2] = name;
				// Restricting the type to TABLE means a view of the same name does not count as an
				// existing table.
				catFilter[3] = "TABLE";

				DataTable tableDataTable = m_Cnn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, catFilter);
				
				// The table counts as existing only when exactly one row comes back.
				bool tableExists = (tableDataTable.Rows.Count == 1);

				string sql = "";

				// IF TABLE DOESN'T EXIST, WE CREATE A DUMMY COLUMN TABLE AND ADD
				// THE PARENT KEY AND DELET THE DUMMY COLUMN SO WE DON'T HAVE ERROR
				// WITH DOUBLE COLUMNS
				if (!tableExists)
				{
					m_FrmSqlProgress.SetOperation("Adding table {0}", name);
					// Because the dummy column is dropped again after the add loop, a column in
					// the XML that uses this same name would end up removed.
					sql = string.Format("CREATE TABLE [{0}] ({1} int)", name, "xxyyz_Dummy");
					ExecuteNonQuery("Create Table", sql, m_Cnn, m_Tran);
				}

				// Only column children are processed; name and any other children are skipped.
				foreach(XmlNode cn in item)
				{
					if (cn.Name.ToUpper().Trim() != "COLUMN")
					{
						continue;
					}

					string columnName = GetString(cn, "name");

					// You can find these values int the online help for 
					// 
					// ADOX - Microsoft Office - Help - Schema Programmers - Appendixes - OLE DB Schema Rowsets
					catFilter = new object[4];

					catFilter[2] = name;
					// Slot 3 of the Columns restriction is the column name, so at most the one
					// matching column comes back.
					catFilter[3] = columnName;

					DataTable dataTable = m_Cnn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, catFilter);
					
					bool columnExists = (dataTable.Rows.Count == 1);

					if (!columnExists)
					{
						m_FrmSqlProgress.SetOperation("Adding table column {0}.{1}", name, columnName);

						string columnDef = GetString(cn, "definition");
						sql = string.Format("ALTER TABLE {0} ", name);
						// Example: table Orders, column Total, definition "money NOT NULL" and
						// default "0" give "ALTER TABLE Orders ADD [Total] money NOT NULL DEFAULT
						// 0". The table name is left unbracketed here, unlike in CREATE TABLE.
						sql += string.Format("ADD [{0}] {1} ", columnName, columnDef);
						XmlNode node	= cn["default"];
						if (node != null)
						{
							sql += string.Format("DEFAULT {0}", node.InnerText);
						}

						ExecuteNonQuery("Add Column", sql, m_Cnn, m_Tran);
					}
				}

				// IF TABLE DIDN'T EXIST, WE CREATE A DUMMY COLUMN TABLE AND ADD
				// THE PARENT KEY AND DELET THE DUMMY COLUMN SO WE DON'T HAVE ERROR
				// WITH DOUBLE COLUMNS
				if (!tableExists)
				{
					// Runs only for tables created in this pass, after the real columns exist.
					sql = string.Format("ALTER TABLE {0} DROP COLUMN {1}", name, "xxyyz_Dummy");
					ExecuteNonQuery("Drop Column", sql, m_Cnn, m_Tran);
				}

			}
		}

		/// <summary>
		/// For each fkey node this runs the optional check query, asks whether to delete the orphan
		/// rows it found, runs the drop section if the user agrees, and then always runs the create
		/// section.
		/// </summary>
		private void AddForeignKeys()
		{
			string sql;

			foreach(XmlNode item in m_ForeignKeys)
			{
				//<fkey>
				//	<name>RecordCompress_FK1</name>
				//	<childtable>RecordCompress</childtable>
				//	<parenttable>Record</parenttable>
				//	<check>
				//		<info>
				//			Select records that have no parents
				//		</info>
				//		<sql>
				//			SELECT RC.SeriesUid FROM RecordCompress AS RC
				//			LEFT JOIN RECORD AS R on Rc.SeriesUid = R.SeriesUid
				//			WHERE R.SeriesUid IS NULL
				//		</sql>
				//	</check>
				//	<drop>
				//		<info>
				//			Drop records that have no parents
				//		</info>
				//		<sql>
				//			DELETE RC FROM RecordCompress AS RC
				//			LEFT JOIN Record AS R 
				//				ON RC.SeriesUid = R.SeriesUid
				//			WHERE R.SeriesUid = NULL
				//		</sql>
				//	</drop>
				//	<create>
				//		<info>
				//			Create RecordCompress_FK1 foreign key
				//		</info>
				//		<sql>
				//			ALTER TABLE RecordCompress 
				//				ADD CONSTRAINT RecordCompress_FK1 
				//				FOREIGN KEY (SeriesUid) 
				//				REFERENCES Record (SeriesUid)
				//		</sql>
				//	</create>
				//</fkey>


				string	tableName = item["name"].InnerText;
				// The name element is used only for the progress line. Rows are deleted only after
				// an explicit Yes.
				bool	deleteRows = false;

				// The check section is optional. Without it there is no prompt and no deletion.
				XmlNode checkNode = item["check"];
				if (checkNode != null)
				{
					int rowCount = 0;
					sql = "";
					foreach(XmlNode sqlNode in checkNode)
					{
						switch(sqlNode.Name.ToUpper().Trim())
						{
							case	"SQL":
								sql += sqlNode.InnerText;
								sql += "\r\n";
								break;
						}
					}

					OleDbDataReader reader = null;
					try
					{
						// Rows are only counted, not read. The reader is closed in the finally
						// block before the next command runs on the same connection.
						reader = ExecuteQuery("Add Foreign Key", sql, m_Cnn, m_Tran);
						while(reader.Read())
						{
							rowCount++;
						}
					}
					finally
					{
						if (reader != null)
						{
							reader.Close();
						}
					}

					// Example: a check that returns 3 rows produces "Table X contains 3 records
					// that are not properly linked to table Y", and Yes sets deleteRows.
					if (rowCount > 0)
					{
						string childTable = GetString(item, "childtable");			
						string	parentTable = GetString(item, "parenttable");			
						string msg = string.Format(	"Table {0} contains {1} records that are not " +
													"properly linked to table {2}. Delete those records?",
													childTable, 
													rowCount.ToString(),
													parentTable);

						if (MessageBox.Show(	msg, 
												"Contoso Pax Install", 
												MessageBoxButtons.YesNo) == DialogResult.Yes)
						{
							deleteRows = true;
						}
					}
				}

				if (deleteRows == true)
				{
					// The drop section is required only when the user agreed to delete; a missing
					// one then throws.
					XmlNode dropNode = item["drop"];
					if (dropNode == null && dropNode == null)
					{
						throw new ApplicationException("Improper FKEY section. Drop node not found");
					}

					sql = "";
					foreach(XmlNode sqlNode in dropNode)
					{
						switch(sqlNode.Name.ToUpper().Trim())
						{
							case	"SQL":
								sql += sqlNode.InnerText;
								sql += "\r\n";
								break;
						}
					}

					ExecuteNonQuery("Add Foreign Key", sql, m_Cnn, m_Tran);
				}

				/////////////////////
				//
				// Now that there shouldn't be any constraint violations,
				// add the constaint.
				//
				// 

				XmlNode createNode = item["create"];
				// Every fkey node needs a create section. A missing one throws after any orphan
				// rows have already been deleted.
				if (createNode == null)
				{
					throw new ApplicationException("Improper FKEY section. Create node not found");
				}

				sql = "";
				foreach(XmlNode sqlNode in createNode)
				{
					switch(sqlNode.Name.ToUpper().Trim())
					{
						case	"SQL":
							sql += sqlNode.InnerText;
							sql += "\r\n";
							break;
					}
				}

				m_FrmSqlProgress.SetOperation("Add Foreign Key - {0}", tableName);

				// An empty create batch is skipped, but the progress line has already been set.
				if (sql.Length > 0)
				{
					ExecuteNonQuery("Add Foreign Key", sql, m_Cnn, m_Tran);
				}
			}
		}

		/// <summary>
		/// Constraints are added right after tables, before indices and foreign keys.
		/// </summary>
		private void AddConstraints()
		{
			foreach(XmlNode item in m_Constraints)
			{
				AddItem("Add Constraint", item);
			}
		}

		/// <summary>
		/// Tries three sources in turn: the config file, the same path with ".old" appended, and
		/// finally m_SqlInstance with m_SqlCatalog directly. It returns null when all three fail,
		/// and callers must check for that.
		/// </summary>
		protected OleDbConnection GetConnection()
		{

			char[] cd = new char[1];
			cd[0] = '/';

			string[] nodePath = m_NodePath.Split(cd);


			OleDbConnection cnn = TryLogon(m_ConfigPath, nodePath);
			if (cnn == null)
			{
				// Example: "app.xml" becomes "app.xml.old".
				string oldConfigPath = m_ConfigPath + ".old";
				cnn = TryLogon(oldConfigPath, nodePath);
			}

			// As a last resort, try and connect using directly passed parameters
			if (cnn == null)
			{
				try
				{
					cnn = GetOleDbConnection(m_SqlInstance, m_SqlCatalog);
				}
				catch
				{
					// The failure is swallowed so that callers only see a null connection.
					cnn = null;
				}

			}

			return cnn;
		}
		/// <summary>
		/// Called after the progress form is shown and before m_Cnn is reopened, so m_Cnn is null
		/// during this hook.
		/// </summary>
		public virtual void PreUpdate()
		{
		}

		/// <summary>
		/// Called on the open m_Cnn and m_Tran after all delete steps and before any add step.
		/// </summary>
		public virtual void Update()
		{
		}

		/// <summary>
		/// Called after all add steps and before the commit, still inside any transaction.
		/// </summary>
		public virtual void PostUpdate()
		{
		}

		/// <summary>
		/// Returns false when the user cancels a prompt or UpdateConfig fails; otherwise it returns
		/// the result of CreateVersion. Exceptions propagate after the finally block closes the
		/// form, rolls back any open transaction and closes the connection.
		/// </summary>
		public bool ExecuteUpdate()
		{
			try
			{
				m_Cnn = GetConnection();

				if (m_Cnn != null)
				{
					// The version is read before anything changes. It is -1 when the Version
					// procedure cannot be read.
					m_CurrentVersion = GetVersion(m_Cnn);

					// This extra prompt appears only when the database already reports the target
					// version.
					if (m_Query && m_CurrentVersion == m_NewVersion)
					{
						string msg = string.Format(	"Database {0} is up to date and does not require updating. Do you want to update anyway?", 
													m_SqlCatalog);

						if (MessageBox.Show(	msg, 
												"Contoso Pax Install", 
												MessageBoxButtons.YesNo) != DialogResult.Yes)
						{
							return false;
						}
					}

					if (m_Query)
					{
						// Database exists
						if (m_CurrentVersion >= 0)
						{
							// A version of 0 or more means the Version procedure answered, so the
							// database already exists.
							string msg = string.Format("Install {0} database?", m_SqlCatalog);
							if (MessageBox.Show(	msg, 
													"Install", 
													MessageBoxButtons.OKCancel) != DialogResult.OK)
							{
								return false;
							}
						}
						else if (m_Query)
						{
							// Reached when GetVersion returned -1 on a connection that did open.
							string msg;
							msg = "Can not retrieve database connection information.\r\n";
							msg += "If this is a first install this is normal.\r\n";
							msg += "If this is not a first install continuing will delete current database.";
							if (MessageBox.Show(	msg, 
													"Install", 
													MessageBoxButtons.OKCancel) != DialogResult.OK)
							{
								return false;
							}
						}
					}
				}

				// The first connection serves only the version check and is closed before the
				// database is created or changed.
				if (m_Cnn != null)
				{
					m_Cnn.Close();
					m_Cnn = null;
				}

				// The database-directory dialog is offered only in interactive mode.
				bool selectDbDir = false;
				if (m_Query)
				{
					selectDbDir = true;	
				}

				// Creates the database if needed and rewrites the config file's connection string,
				// so the GetConnection call below reads the new settings.
				if(!UpdateConfig(selectDbDir))
				{
					return false;
				}

				m_FrmSqlProgress = new FrmSqlProgress();
				m_FrmSqlProgress.Show();

				m_FrmSqlProgress.SetDatabase(m_SqlCatalog);

				PreUpdate();

				// Reopens through the config file just written by UpdateConfig.
				m_Cnn = GetConnection();

				if (m_UseTransaction)
				{
					m_Tran = m_Cnn.BeginTransaction();
				}
				

				if (m_StripFlag)
				{
					DBStripper stripper = new DBStripper();
					stripper.Execute(this, m_FrmSqlProgress, m_Cnn, m_Tran);
				}

				// Dependents are removed before the objects they rely on: procedures, then foreign
				// keys, constraints, indices and finally unused columns.
				DeleteProcedures();
				DeleteForeignKeys();
				DeleteConstraints();
				DeleteIndices();
				DeleteColumns();

				Update();

				// Additions run in reverse dependency order: tables, constraints, indices, foreign
				// keys (which need the parent keys), and procedures last.
				AddTables();
				AddConstraints();
				AddIndices();
				AddForeignKeys();
				AddProcedures();

				PostUpdate();

				// m_Tran is nulled after the commit so the finally block does not roll it back.
				if (m_Tran != null)
				{
					m_Tran.Commit();
					m_Tran = null;
				}


				// m_Cnn is closed and nulled before CreateVersion, which opens its own connection.
				m_Cnn.Close();
				m_Cnn.Dispose();
				m_Cnn = null;

				return CreateVersion();
			}
			finally
			{
				// A transaction still set here was not committed, because an exception or early
				// return skipped the commit, and it is rolled back.
				if (m_FrmSqlProgress != null)
				{
					m_FrmSqlProgress.Close();
				}
				
				if (m_Tran != null)
				{
					m_Tran.Rollback();
					m_Tran = null;
				}

				// On the early returns this closes the first connection used for the version
				// check.
				if (m_Cnn != null)
				{
					m_Cnn.Close();
					m_Cnn.Dispose();
				}
			}
		}

		/// <summary>
		/// Does nothing when no Log delegate has been assigned.
		/// </summary>
		private void LogMsg(string msg)
		{
			if (m_Log == null)
			{
				return;
			}

			m_Log(msg);
		}

		/// <summary>
		/// Returns an open reader that the caller must close. Any failure is rethrown as an
		/// ApplicationException carrying the SQL and the original message, without the original
		/// exception as its inner exception.
		/// </summary>
		public OleDbDataReader ExecuteQuery(string caller, string sql, OleDbConnection cnn, OleDbTransaction tran)
		{
			OleDbDataReader reader = null;
			OleDbCommand cmd = null;

			try
			{
				LogMsg(caller + ":\r\n" + sql);

				cmd = new OleDbCommand();
				cmd.CommandTimeout = m_SqlTimeout;
				cmd.Connection = cnn;
				cmd.Transaction = tran;
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = sql;

				reader = cmd.ExecuteReader();
				return reader;
			}
			catch (Exception e)
			{
				string msg = "Sql batch failed.";
				msg += string.Format("Sql:\r\n{0}", sql);
				msg += string.Format("Reason: {0}", e.Message);

				throw new ApplicationException(msg);
			}
		}

		/// <summary>
		/// Same command setup and error wrapping as ExecuteQuery, but the statement is executed and
		/// nothing is returned.
		/// </summary>
		public void ExecuteNonQuery(string caller, string sql, OleDbConnection cnn, OleDbTransaction tran)
		{
			OleDbCommand cmd = null;

			try
			{
				LogMsg(caller + ":\r\n" + sql);
				cmd = new OleDbCommand();
				cmd.CommandTimeout = m_SqlTimeout;
				cmd.Connection = cnn;
				cmd.Transaction = tran;
				cmd.CommandType = CommandType.Text;
				cmd.CommandText = sql;

				cmd.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				string msg = "Sql batch failed.";
				msg += string.Format("Sql:\r\n{0}", sql);
				msg += string.Format("Reason: {0}", e.Message);

				throw new ApplicationException(msg);
			}
		}

		/// <summary>
		/// Opens and returns the connection, and throws if opening fails. Every "localhost" in the
		/// string becomes the machine name.
		/// </summary>
		private OleDbConnection GetOleDbConnection(string sqlInstance, string sqlCatalog)
		{
			OleDbConnection		cnn = null;

			cnn = new OleDbConnection();

			// Pooling is turned off so that each Close ends the underlying connection instead of
			// returning it to a pool.
			string connectionString = GetOleDbConnectionString(sqlInstance, sqlCatalog) + "Pooling='false';";

			connectionString = connectionString.Replace("localhost", Dns.GetHostName());

			cnn.ConnectionString = connectionString;
			cnn.Open();

			return cnn;
		}

		/// <summary>
		/// Example: host localhost, instance SQLEXPRESS and catalog Foo give
		/// "Provider=SQLOLEDB;Integrated Security=SSPI;Data Source=localhost\SQLEXPRESS;Initial
		/// Catalog=Foo;". The trailing semicolon lets callers append more settings.
		/// </summary>
		private string GetOleDbConnectionString(string sqlInstance, string sqlCatalog)
		{

			string instance = m_SqlHost;
			if (sqlInstance.Length > 0)
			{
				instance = string.Format("{0}\\{1}", m_SqlHost, sqlInstance);
			}

			string connectionString;
			connectionString = string.Format(	"Provider=SQLOLEDB;" +
													"Integrated Security=SSPI;" +
													"Data Source={0};" +
													"Initial Catalog={1};",
													instance, 
													sqlCatalog);

			return connectionString;
		}

		/// <summary>
		/// Connects to master, optionally drops the catalog, creates it if absent and grants the
		/// Windows account access, then sets database options. It returns false on cancel or Abort,
		/// and returns true early on Ignore, which skips all the option settings.
		/// </summary>
		private bool Update(bool selectDbDir)
		{
			OleDbConnection		cnn = null;

			try
			{
				// We always login to master, because if the login
				// type is windows and the user is the sql user than we will
				// not be able to perform the create database function.

				FrmSqlLogin frm = null;

				// Of the dialog fields only the instance is read back; host and catalog are shown
				// prefilled.
				if (m_Query)
				{
					frm = new FrmSqlLogin();
					frm.tbHost.Text = m_SqlHost;
					frm.tbCatalog.Text = m_SqlCatalog;
					if (frm.ShowDialog() != DialogResult.OK)
					{
						return false;
					}

					m_SqlInstance = frm.tbInstance.Text;
				}

				// Retries with unchanged settings until the connection opens or the user cancels.
				while (cnn == null)
				{
				try
				{
					cnn = GetOleDbConnection(m_SqlInstance, "master");
				}
				catch (Exception e)
				{
					// If the user chooses OK here, the login is tried again with the same
					// settings.
					cnn = null;

					String msg = null;
					msg = string.Format("Sql login of current windows user failed.\r\n");
					msg += string.Format("Instance '{0}'.\r\n", m_SqlInstance);
					msg += string.Format("Reason: {0}\r\n", e.Message);
					msg += string.Format("\r\n");
					msg += string.Format("Try again?");

					if (MessageBox.Show(	msg, 
											"Pax Install", 
											MessageBoxButtons.OKCancel) != DialogResult.OK)
					{
						return false;
					}
				}
				}
					
				string		sql;

				if (m_DropDatabase)
				{
					sql = string.Format("IF EXISTS (SELECT name FROM master.dbo.sysdatabases WHERE name = N'{0}')\r\n", 
						m_SqlCatalog);

					sql += string.Format("\tDROP DATABASE [{0}]", m_SqlCatalog);
					ExecuteNonQuery("Drop Database", sql, cnn, null);
				}
				
				// Find out if database already exists.
				sql = string.Format("IF EXISTS (SELECT name FROM master.dbo.sysdatabases WHERE name = N'{0}')\r\n", 
					m_SqlCatalog);

				// SELECT 1 yields a row only when the database exists, so reader.Read() returning
				// true means it exists.
				sql += string.Format("\tSELECT 1");


				OleDbDataReader reader;
				
				reader = ExecuteQuery("Check for database", sql, cnn, null);
				bool exists = reader.Read();
				reader.Close();

				// If database doesn't exist create it now.
				if (!exists)
				{
					sql = string.Format("CREATE DATABASE [{0}]\r\n", m_SqlCatalog);

					if (selectDbDir)
					{
						// Show directory dialog
						SaveFileDialog dlg = new SaveFileDialog();
						// Cancelling this dialog creates the database in the server's default
						// location.
						dlg.Title = "Select Database Table Directory";
						dlg.FileName = m_SqlCatalog;
						dlg.RestoreDirectory = true;

						if (dlg.ShowDialog() == DialogResult.OK)
						{
							string fullPath = dlg.FileName;

							// Example: catalog Foo and a chosen file C:\Db\Foo give "CREATE
							// DATABASE [Foo] ON ( NAME='Foo', FILENAME='C:\Db\Foo' ) COLLATE
							// SQL_Latin1_General_CP1_CI_AS".
							sql += string.Format(" ON");
							sql += string.Format(" (");
							sql += string.Format(" NAME='{0}',", m_SqlCatalog);
							sql += string.Format(" FILENAME='{0}'", fullPath);
							sql += string.Format(" )");
						}
					}

					// The collation is fixed, and the format argument is not used.
					sql += string.Format(" COLLATE SQL_Latin1_General_CP1_CI_AS", m_SqlCatalog);
					ExecuteNonQuery("Modify Database Options", sql, cnn, null);


					// The grant procedures act on the current database, so the connection switches
					// to the new catalog first.
					cnn.ChangeDatabase(m_SqlCatalog);

					string userName = "Contoso";

					bool sucess = false;
					// Retry runs both calls again. Abort returns false. Ignore returns true at
					// once, which skips the database options that follow.
					while(sucess == false)
					{
						try
						{
							// The account is the machine name, a backslash and the fixed user
							// name.
							sql = string.Format("sp_grantdbaccess '{0}\\{1}';", m_LocalHost, userName);
							ExecuteNonQuery("Modify Database Options", sql, cnn, null);

							sql = string.Format("sp_addrolemember 'db_owner', '{0}\\{1}';",  m_LocalHost, userName);
							ExecuteNonQuery("Modify Database Options", sql, cnn, null);

							sucess = true;
						}
						catch (Exception e)
						{
							string msg;

							msg = string.Format(	"Registering of windows user '{0}' to sql " +
													"data base failed.\r\n" +
													"Make sure login exists!\r\n" +
													"Reason: {1}", 
													userName, 
													e.Message);

							DialogResult res = MessageBox.Show(	msg, 
																"Contoso Pax Install", 
																MessageBoxButtons.AbortRetryIgnore);
							switch(res)
							{
								case	DialogResult.Abort:
									return false;

								case	DialogResult.Ignore:
									return true;
				
								case	DialogResult.Retry:
									break;
							}
						}
					}
				}

				// The options are set from master, with the catalog passed by name to each call.
				cnn.ChangeDatabase("master");

				/////////////////////////////////////////
				//autoclose
				/////////////////////////////////////////
				sql = string.Format("exec sp_dboption N'{0}', N'autoclose', N'false'", m_SqlCatalog);
				// Each sp_dboption call sets one named option and runs without a transaction, so a
				// failure midway leaves the earlier options already applied.
				ExecuteNonQuery("Modify Database Options", sql, cnn, null);

				/////////////////////////////////////////
				//bulkcopy
				/////////////////////////////////////////
				sql = string.Format("exec sp_dboption N'{0}', N'bulkcopy', N'false'", m_SqlCatalog);
				ExecuteNonQuery("Modify Database Options", sql, cnn, null);

				/////////////////////////////////////////
				//trunc. log
				/////////////////////////////////////////
				sql = string.Format("exec sp_dboption N'{0}', N'trunc. log', N'false'", m_SqlCatalog);
				ExecuteNonQuery("Modify Database Options", sql, cnn, null);

				/////////////////////////////////////////
				//torn page detection
				/////////////////////////////////////////
				sql = string.Format("exec sp_dboption N'{0}', N'torn page detection', N'true'", m_SqlCatalog);
				ExecuteNonQuery("Modify Database Options", sql, cnn, null);

				/////////////////////////////////////////
				//read only
				/////////////////////////////////////////
				sql = string.Format("exec sp_dboption N'{0}', N'read only', N'false'", m_SqlCatalog);
				ExecuteNonQuery("Modify Database Options", sql, cnn, null);

				/////////////////////////////////////////
				//dbo use
				/////////////////////////////////////////
				sql = string.Format("exec sp_dboption N'{0}', N'dbo use', N'false'", m_SqlCatalog);
				ExecuteNonQuery("Modify Database Options", sql, cnn, null);

				/////////////////////////////////////////
				//single
				/////////////////////////////////////////
				sql = string.Format("exec sp_dboption N'{0}', N'single', N'false'", m_SqlCatalog);
				ExecuteNonQuery("Modify Database Options", sql, cnn, null);

				/////////////////////////////////////////
				//autoshrink
				/////////////////////////////////////////
				sql = string.Format("exec sp_dboption N'{0}', N'autoshrink', N'false'", m_SqlCatalog);
				ExecuteNonQuery("Modify Database Options", sql, cnn, null);

				/////////////////////////////////////////
				//ANSI null default
				/////////////////////////////////////////
				sql = string.Format("exec sp_dboption N'{0}', N'ANSI null default', N'false'", m_SqlCatalog);
				ExecuteNonQuery("Modify Database Options", sql, cnn, null);

				/////////////////////////////////////////
				//recursive triggers
				/////////////////////////////////////////
				sql = string.Format("exec sp_dboption N'{0}', N'recursive triggers', N'false'", m_SqlCatalog);
				ExecuteNonQuery("Modify Database Options", sql, cnn, null);

				/////////////////////////////////////////
				//ANSI nulls
				/////////////////////////////////////////
				sql = string.Format("exec sp_dboption N'{0}', N'ANSI nulls', N'false'", m_SqlCatalog);
				ExecuteNonQuery("Modify Database Options", sql, cnn, null);

				/////////////////////////////////////////
				//concat null yields null
				/////////////////////////////////////////
				sql = string.Format("exec sp_dboption N'{0}', N'concat null yields null', N'false'", m_SqlCatalog);
				ExecuteNonQuery("Modify Database Options", sql, cnn, null);

				/////////////////////////////////////////
				//cursor close on commit
				/////////////////////////////////////////
				sql = string.Format("exec sp_dboption N'{0}', N'cursor close on commit', N'false'", m_SqlCatalog);
				ExecuteNonQuery("Modify Database Options", sql, cnn, null);

				/////////////////////////////////////////
				//default to local cursor
				/////////////////////////////////////////
				sql = string.Format("exec sp_dboption N'{0}', N'default to local cursor', N'false'", m_SqlCatalog);
				ExecuteNonQuery("Modify Database Options", sql, cnn, null);

				/////////////////////////////////////////
				//quoted identifier
				/////////////////////////////////////////
				sql = string.Format("exec sp_dboption N'{0}', N'quoted identifier', N'false'", m_SqlCatalog);
				ExecuteNonQuery("Modify Database Options", sql, cnn, null);

				/////////////////////////////////////////
				//ANSI warnings
				/////////////////////////////////////////
				sql = string.Format("exec sp_dboption N'{0}', N'ANSI warnings', N'false'", m_SqlCatalog);
				ExecuteNonQuery("Modify Database Options", sql, cnn, null);

				/////////////////////////////////////////
				//auto create statistics
				/////////////////////////////////////////
				sql = string.Format("exec sp_dboption N'{0}', N'auto create statistics', N'true'", m_SqlCatalog);
				ExecuteNonQuery("Modify Database Options", sql, cnn, null);

				/////////////////////////////////////////
				//auto update statistics
				/////////////////////////////////////////
				sql = string.Format("exec sp_dboption N'{0}', N'auto update statistics', N'true'", m_SqlCatalog);
				ExecuteNonQuery("Modify Database Options", sql, cnn, null);

				return true;
			}
			finally
			{
				// The master connection is closed on every path, including after the drop, create
				// or option commands.
				if (cnn != null)
				{
					cnn.Close();
				}
			}

		}

		/// <summary>
		/// Scans only the direct children of node. The type comes from the upper-cased element
		/// name, or from a type attribute when one is present. Children of other types are skipped,
		/// so an unlisted type throws only when it is itself passed as loadType.
		/// </summary>
		public void LoadSqlData(XmlNode node, string loadType)
		{
			foreach (XmlNode item in node)
			{
				string type = item.Name.ToUpper().TrimEnd();

				// Attributes is null for non-element children such as comments or text.
				XmlAttribute typeAtt = item.Attributes == null ? null : item.Attributes["type"];
				if (typeAtt != null)
				{
					type = typeAtt.Value.ToUpper().Trim();
				}

				if (type == loadType)
				{
					switch(type)
					{
						case	"TABLE":
							m_Tables.Add(item);
							break;

						case	"INDEX":
							m_Indices.Add(item);
							break;

						case	"CONSTRAINT":
							m_Constraints.Add(item);
							break;

						case	"FKEY":
							m_ForeignKeys.Add(item);
							break;

						case	"PROCEDURE":
							m_Procedures.Add(item);
							break;

						case	"BLOCK":
							// A block is loaded with a full six-pass scan of its own children,
							// appending to the same lists.
							LoadSqlData(item);
							break;

						default:
							throw new ApplicationException(string.Format("Unknown node '{0}'", item.Name));
					}
				}
			}
		}

		/// <summary>
		/// One pass per type keeps each list in document order even when types are interleaved.
		/// Blocks are processed last, so their items come after all top-level items of the same
		/// type. Calling this twice adds duplicate entries.
		/// </summary>
		public void LoadSqlData(XmlNode node)
		{
			LoadSqlData(node, "TABLE");
			LoadSqlData(node, "CONSTRAINT");
			LoadSqlData(node, "INDEX");
			LoadSqlData(node, "FKEY");
			LoadSqlData(node, "PROCEDURE");
			LoadSqlData(node, "BLOCK");
		}

		/// <summary>
		/// Returns an open connection, or null when the file is missing, has no connectionstring
		/// element, holds an empty string, or the connection fails to open. A missing intermediate
		/// element on the path throws instead of returning null.
		/// </summary>
		private OleDbConnection TryLogon(string configPath, string[] nodePath)
		{
			FileStream	fileStream = null;
			OleDbConnection cnn = null;

			try
			{
				XmlDocument domDoc = new XmlDocument();

				if (!File.Exists(configPath))
				{
					return null;
				}

				fileStream = new FileStream(configPath, FileMode.Open, FileAccess.Read, FileShare.Read);
				domDoc.Load(fileStream);

				/////////////////////////////////////
				// First find right node
				/////////////////////////////////////
				string xmlNodePath = "/";
				XmlNode node = domDoc.DocumentElement;

				// The first segment is a child of the document element, not the root itself. For
				// "a/b/c" the walk goes to a and then b, and c is the node to find.
				for(int i = 0; i < nodePath.Length - 1; i++)
				{
					string child = nodePath[i];

					xmlNodePath += child;
					xmlNodePath += "/";

					node = node[child];
					if (node == null)
					{
						string msg = string.Format("Xml node {0} not found!", xmlNodePath);
						throw new ApplicationException(msg);
					}

				}

				string nodeToFind = nodePath[nodePath.Length - 1];

				// The created element exists only in memory and the file is never saved here, so
				// the connectionstring lookup below then returns null.
				if (node[nodeToFind] == null)
				{
					XmlNode newNode = domDoc.CreateNode(XmlNodeType.Element, nodeToFind, null);

					// Add new node to document
					node.AppendChild(newNode);
				}

				node = node[nodeToFind];

				XmlNode connectionStringNode = node["connectionstring"];
				if (connectionStringNode == null)
				{
					return null;
				}


				string	connectionString = connectionStringNode.InnerText;
				if (connectionString == null || connectionString.Length == 0)
				{
					return null;
				}


				try
				{
					cnn = new OleDbConnection();

					// The search for "pooling" is case-sensitive. A string stored by UpdateConfig,
					// for example "Integrated Security=SSPI;Data Source=h;Initial Catalog=Foo;",
					// becomes "...Initial Catalog=Foo;Pooling='false';;Provider=SQLOLEDB".
					if (connectionString.IndexOf("pooling") < 0)
					{
						connectionString = connectionString.Trim();
						
						if (connectionString[connectionString.Length - 1] != ';')
						{
							connectionString += ";";
						}

						connectionString += "Pooling='false';";

					}

					connectionString += ";Provider=SQLOLEDB";

					cnn.ConnectionString = connectionString;
					cnn.Open();

					// cnn is nulled so that the finally block does not close the connection being
					// returned.
					OleDbConnection ret = cnn;
					cnn = null;
					return ret;
				}
				catch
				{
					// A failed open returns null, which lets GetConnection fall back to the next
					// source.
					return null;
				}
			}
			finally
			{
				if (cnn != null)
				{
					cnn.Close();
				}

				if (fileStream != null)
				{
					fileStream.Close();
				}
			}

		}

		/// <summary>
		/// Calls Update(bool) first and rewrites the config file only if it succeeds. A null config
		/// path skips the file but still returns true, and a missing file throws.
		/// </summary>
		private bool UpdateConfig(bool selectDbDir)
		{
			FileStream			fileStream = null;
			XmlTextWriter		writer = null;

			try
			{
				if (!Update(selectDbDir))
				{
					return false;
				}


				/////////////////////////////////////
				// First find right node
				/////////////////////////////////////
				if (m_ConfigPath != null)
				{
					XmlDocument domDoc = new XmlDocument();

					if (!File.Exists(m_ConfigPath))
					{
						throw new ApplicationException(string.Format("Configuration file '{0}' is missing", m_ConfigPath));
					}

					fileStream = new FileStream(	m_ConfigPath, 
													FileMode.Open,
													FileAccess.Read,
													FileShare.Read);
					domDoc.Load(fileStream);

					string xmlNodePath = "/";
					XmlNode node = domDoc.DocumentElement;

					char[] cd = new char[1];
					cd[0] = '/';

					string[] nodePath = m_NodePath.Split(cd);
					for(int i = 0; i < nodePath.Length - 1; i++)
					{
						string child = nodePath[i];

						xmlNodePath += child;
						xmlNodePath += "/";

						node = node[child];
						if (node == null)
						{
							string msg = string.Format("Xml node {0} not found!", xmlNodePath);
							throw new ApplicationException(msg);
						}

					}

					string nodeToFind = nodePath[nodePath.Length - 1];

					if (node[nodeToFind] == null)
					{
						XmlNode newNode = domDoc.CreateNode(XmlNodeType.Element, nodeToFind, null);

						// Add new node to document
						node.AppendChild(newNode);
					}

					node = node[nodeToFind];

					/////////////////////////////////////
					// Set the connection string
					/////////////////////////////////////
					string	connectionString = GetOleDbConnectionString(m_SqlInstance, m_SqlCatalog);

					// The connectionstring element is created if absent, so the next TryLogon can
					// find it.
					XmlNode connectionStringNode = node["connectionstring"];
					if (connectionStringNode == null)
					{
						connectionStringNode = domDoc.CreateNode(XmlNodeType.Element, "connectionstring", null);
						node.AppendChild(connectionStringNode);
					}

					// The string is stored without the provider; TryLogon appends the provider
					// again when it reads the file.
					connectionStringNode.InnerText = connectionString.Replace("Provider=SQLOLEDB;", "");

					// The read stream is closed before the writer opens the same path for
					// overwriting.
					fileStream.Close();
					fileStream = null;

					// Overwrites the whole file as indented ASCII, so any characters outside ASCII
					// in the document are not preserved as-is.
					writer = new XmlTextWriter(m_ConfigPath, System.Text.Encoding.ASCII);
					writer.Formatting = Formatting.Indented;
					domDoc.WriteTo(writer);
				}

				return true;
			}
			finally
			{
				if (writer != null)
				{
					writer.Flush();
					writer.Close();
				}

				if (fileStream != null)
				{
					fileStream.Close();
				}

			}
		}

		/// <summary>
		/// Calls the Version stored procedure and reads its integer output parameter. Any failure,
		/// such as a missing procedure, a closed connection or a null value, yields -1. The call
		/// runs without m_Tran.
		/// </summary>
		private int GetVersion(OleDbConnection cnn)
		{
			OleDbCommand	cmd = null;

			try
			{
				cmd = new OleDbCommand("Version", cnn);
				cmd.CommandType = CommandType.StoredProcedure;

				cmd.Parameters.Add(new OleDbParameter(	"@retVal", 
														System.Data.OleDb.OleDbType.Integer, 
														0,
														System.Data.ParameterDirection.Output,
														false,
														0,
														0,
														"retVal",
														System.Data.DataRowVersion.Default,
														null));

				cmd.UpdatedRowSource = UpdateRowSource.OutputParameters;
				cmd.ExecuteNonQuery();
				return (int) cmd.Parameters[0].Value;
			}
			catch
			{
				return -1;
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
			}
		}

		private bool CreateVersion()
		{
			OleDbConnection	cnn = null;
			try
			{
				if (m_NewVersion == -1)
				{
					return true;
				}

				cnn = GetOleDbConnection(m_SqlInstance, m_SqlCatalog);

				string sql = "";

				sql += string.Format("if exists\r\n");
				sql += string.Format("(\r\n");
				sql += string.Format("    select * from dbo.sysobjects\r\n");
				sql += string.Format("    where\r\n");
				sql += string.Format("    (\r\n");
				sql += string.Format("        (id = object_id(N'[dbo].[Version]')) AND\r\n");
				sql += string.Format("        (OBJECTPROPERTY(id, N'IsProcedure') = 1)\r\n");
				sql += string.Format("    )\r\n");
				sql += string.Format(")\r\n");
				sql += string.Format("  drop procedure [dbo].[Version]\r\n");
				ExecuteNonQuery("Drop Procedure", sql, cnn, null);

				sql = "";
				sql += string.Format("Create Procedure Version(@retval int Output)\r\n");
				sql += string.Format("As\r\n");
				sql += string.Format("    SET @retVal={0}\r\n", m_NewVersion.ToString());
				ExecuteNonQuery("Create Version", sql, cnn, null);

				return true;
			}
			finally
			{
				if (cnn != null)
				{
					cnn.Close();
				}
			}
		}

	}
}
