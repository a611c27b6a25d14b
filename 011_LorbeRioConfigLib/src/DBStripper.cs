/*
 * Removes stored procedures, constraints and indexes from a SQL Server database by querying the
 * sysobjects and sysindexes catalog tables. Execute stores the updater, progress form, connection
 * and transaction in fields that each delete method uses, then runs the deletions in a fixed
 * order. Each delete method loops: it queries for the first remaining object, closes the reader,
 * drops that object, and queries again until no row comes back.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace LorbeRio.Config.Lib	{
	/// <summary>
	/// Summary description for DBStripper.
	/// </summary>
	public class DBStripper	{

		protected FrmSqlProgress	m_FrmSqlProgress = null;
		protected OleDbConnection	m_Cnn = null;
		protected OleDbTransaction	m_Tran = null;
		protected DBUpdater			m_Updater = null;

		public DBStripper()
		{
		}

		/// <summary>
		/// Wraps a name in brackets and doubles any closing bracket, so a]b becomes [a]]b].
		/// </summary>
		private static string QuoteName(string name)
		{
			return "[" + name.Replace("]", "]]") + "]";
		}

		private void	DeleteProcedures()
		{
			string			operation;
			string			query;
			OleDbDataReader	dbResult = null;
			string			name;

			m_FrmSqlProgress.SetOperation(@"Deleting all old stored procedures");

			while (true)
			{
				query = "";
				dbResult = null;
				try
				{
					query = "";
					query += string.Format("select * from dbo.sysobjects where (type='P')");
					dbResult = m_Updater.ExecuteQuery("DeleteProcedures", query, m_Cnn, m_Tran);
					// When no procedure is left the loop ends; the break still runs the finally
					// below, which closes the reader.
					if (!dbResult.Read())
						break;					
					name = (string)dbResult["name"];
				}
				finally
				{
					// The reader has to be closed before the drop runs, because the drop uses the
					// same connection and transaction.
					if (dbResult != null)
						dbResult.Close();
				}
				operation = string.Format("DROP PROCEDURE {0}\r\n", QuoteName(name));				
				m_Updater.ExecuteNonQuery("Delete Procedure", operation, m_Cnn, m_Tran);
			}
		}

		private void	DeleteIndices()
		{
			m_FrmSqlProgress.SetOperation(@"Deleting all table indices");

			string			operation;
			while (true)
			{
				string			query;
				OleDbDataReader	dbResult = null;
				string			indexName;
				string			tableName;
				query = "";
				try
				{
					query = "";
					query += string.Format("select * ");
					query += string.Format("from sysindexes join sysobjects on sysindexes.id=sysobjects.id ");
					query += string.Format("where");
					query += string.Format("(");
					// In sysindexes, indid 0 is a table's heap and 255 its text/image data rather
					// than real indexes. Auto-created statistics are skipped as well, since DROP
					// INDEX cannot remove them.
					query += string.Format("(sysindexes.indid <> 0) AND ");
					query += string.Format("(sysindexes.indid <> 255) AND ");
					query += string.Format("(OBJECTPROPERTY(sysindexes.id, N'IsUserTable') = 1) AND ");
					query += string.Format("(INDEXPROPERTY (sysindexes.id , sysindexes.name , 'IsAutoStatistics' ) <> 1)");
					query += string.Format(")");
					dbResult = m_Updater.ExecuteQuery("DeleteIndexes", query, m_Cnn, m_Tran);
					if (!dbResult.Read())
						break;					
					indexName = (string)dbResult["name"];
					int		id = (int)dbResult["id"];
					string	type = (string)dbResult["type"];
					string	xtype = (string)dbResult["xtype"];
					dbResult.Close();
					dbResult = null;

					query = "";
					// A second lookup turns the index's object id into its table name for the DROP
					// INDEX table.index form.
					query += string.Format("select name from dbo.sysobjects where (id = '{0}')", id.ToString());
					dbResult = m_Updater.ExecuteQuery("DeleteIndices", query, m_Cnn, m_Tran);
					if (!dbResult.Read())
						throw new ApplicationException("Error reading table from sysobjects");
					tableName = (string)dbResult["name"];
				}
				finally
				{
					if (dbResult != null)
						dbResult.Close();
				}

				operation = string.Format("DROP INDEX {0}.{1}\r\n", QuoteName(tableName), QuoteName(indexName));				
				m_Updater.ExecuteNonQuery("Delete Index", operation, m_Cnn, m_Tran);
				operation = "";
			}
		}

		private void	DeleteConstraints(string type)
		{
			m_FrmSqlProgress.SetOperation(@"Deleting all constraints");

			string			operation;
			while (true)
			{
				string			query;
				OleDbDataReader	dbResult = null;
				string			indexName;
				string			tableName;
				query = "";
				try
				{
					query = "";
					query += string.Format("select * from dbo.sysobjects ");
					// Quotes in the type are doubled before it is embedded in the SQL literal.
					query += string.Format("where (type='{0}')", type == null ? null : type.Replace("'", "''"));
					dbResult = m_Updater.ExecuteQuery("DeleteConstraints", query, m_Cnn, m_Tran);
					if (!dbResult.Read())
						break;
					indexName = (string)dbResult["name"];
					// parent_obj is the id of the table the constraint belongs to; it is looked up
					// next to build the ALTER TABLE statement.
					int		parentObj = (int)dbResult["parent_obj"];
					dbResult.Close();
					dbResult = null;

					query = "";
					query += string.Format("select * from dbo.sysobjects where (id = '{0}')", parentObj.ToString());
					dbResult = m_Updater.ExecuteQuery("DeleteConstraints", query, m_Cnn, m_Tran);
					if (!dbResult.Read())
						throw new ApplicationException("Error reading table from sysobjects");
					tableName = (string)dbResult["name"];
				}
				finally
				{
					if (dbResult != null)
						dbResult.Close();
				}

				operation = string.Format("ALTER TABLE [dbo].{0} DROP CONSTRAINT {1}\r\n", QuoteName(tableName), QuoteName(indexName));				
				m_Updater.ExecuteNonQuery("Delete Constraint", operation, m_Cnn, m_Tran);
			}
		}

		public void Execute(DBUpdater updater, FrmSqlProgress frmSqlProgress, OleDbConnection cnn, OleDbTransaction tran)
		{
			m_Updater = updater;
			m_FrmSqlProgress = frmSqlProgress;
			m_Cnn = cnn;
			m_Tran = tran;

			// Foreign keys (F) go before primary and unique keys (K) because SQL Server refuses to
			// drop a key that a foreign key still references; defaults (D) and checks (C) are
			// dropped in between. Indexes come last, once the indexes that back constraints have
			// gone with those constraints.
			DeleteProcedures();
			DeleteConstraints("F");
			DeleteConstraints("D");
			DeleteConstraints("C");
			DeleteConstraints("K");
			DeleteIndices();

		}
	}
}
