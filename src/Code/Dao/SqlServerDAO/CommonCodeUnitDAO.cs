/*
 * Reads and writes rows of the CommonCodeUnit table in SQL Server through the Spring.NET
 * AdoTemplate inherited from DAOHelper, mapping them to and from Code.Model.CommonCodeUnit.
 * Single-row writes and key lookups build named SqlParameter sets in the Prepare*Command overloads
 * that return through out arguments. The list-based Add, Update and Delete overloads instead join
 * literal statements from the string-returning overloads into one semicolon-separated batch, and
 * the *Trans variants run that batch inside a Spring ADO transaction. Every *ByWhere method
 * appends a caller-supplied condition through PrepareAppendWhereAndOrderCommand, which binds
 * values to @names by position. Result rows become models through PrepareModel, and paging fetches
 * the full result and slices it in memory.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Spring.Data.Common;
using System.Text.RegularExpressions;
using Spring.Transaction.Support;
using Spring.Transaction;
using Code.Model;
namespace Code.Dao.SqlServerDAO
{
	/// <summary>
  /// CommonCodeUnit数据访问类
	/// </summary>
	public class CommonCodeUnitDAO : DAOHelper,Code.Dao.IDAO.ICommonCodeUnitDAO
	{
		//表名
        private string tableName = "CommonCodeUnit";

		#region 构建方法

		/// <summary>
		/// 准备增加的sql和参数
		/// </summary>
        internal void PrepareAddCommand(Code.Model.CommonCodeUnit model, out StringBuilder strSql, out IDbParameters cmdParms)
        {
            // The INSERT lists all ten columns including Id, so the key value is whatever the
            // model carries. The trailing "select @@identity" makes the command yield a scalar,
            // which Add converts to its return value.
            strSql = new StringBuilder();
            strSql.Append("INSERT INTO [CommonCodeUnit](");
            strSql.Append("[Id],[CommonCodeId],[UnitKind],[StaticValue],[CodeKey],[Digit],[ConfigXml],[SequNo],[SN_Type],[SortIndex])");
            strSql.Append(" VALUES (");
            strSql.Append("@in_Id,@in_CommonCodeId,@in_UnitKind,@in_StaticValue,@in_CodeKey,@in_Digit,@in_ConfigXml,@in_SequNo,@in_SN_Type,@in_SortIndex);select @@identity;");
            // The parameter names added below must match the @in_ placeholders in the SQL text.
            // SqlClient binds them by name, so the order they are added in does not have to follow
            // the column list.
            cmdParms = new DbParameters(this.AdoTemplate.DbProvider);

			// Every parameter is declared DbType.AnsiString whatever the model property type. A
			// nullable property without a value, or a null string, is sent as DBNull.Value so the
			// column receives NULL. The (object) cast gives both branches of each conditional a
			// common type with DBNull.
			IDataParameter para;
			para= new SqlParameter("@in_Id", DbType.AnsiString);
			para.Direction = ParameterDirection.Input;
			para.Value = (model.Id.HasValue?(object)model.Id.Value:DBNull.Value);
			cmdParms.AddParameter(para);
			para= new SqlParameter("@in_CommonCodeId", DbType.AnsiString);
			para.Direction = ParameterDirection.Input;
			para.Value = (model.CommonCodeId.HasValue?(object)model.CommonCodeId.Value:DBNull.Value);
			cmdParms.AddParameter(para);
			para= new SqlParameter("@in_UnitKind", DbType.AnsiString);
			para.Direction = ParameterDirection.Input;
            para.Value = model.UnitKind == null ? DBNull.Value : (object)model.UnitKind;
			cmdParms.AddParameter(para);
			para= new SqlParameter("@in_StaticValue", DbType.AnsiString);
			para.Direction = ParameterDirection.Input;
            para.Value = model.StaticValue == null ? DBNull.Value : (object)model.StaticValue;
			cmdParms.AddParameter(para);
			para= new SqlParameter("@in_CodeKey", DbType.AnsiString);
			para.Direction = ParameterDirection.Input;
            para.Value = model.CodeKey == null ? DBNull.Value : (object)model.CodeKey;
			cmdParms.AddParameter(para);
			para= new SqlParameter("@in_Digit", DbType.AnsiString);
			para.Direction = ParameterDirection.Input;
			para.Value = (model.Digit.HasValue?(object)model.Digit.Value:DBNull.Value);
			cmdParms.AddParameter(para);
			para= new SqlParameter("@in_ConfigXml", DbType.AnsiString);
			para.Direction = ParameterDirection.Input;
            para.Value = model.ConfigXml == null ? DBNull.Value : (object)model.ConfigXml;
			cmdParms.AddParameter(para);
			para= new SqlParameter("@in_SequNo", DbType.AnsiString);
			para.Direction = ParameterDirection.Input;
            para.Value = model.SequNo == null ? DBNull.Value : (object)model.SequNo;
			cmdParms.AddParameter(para);
			para= new SqlParameter("@in_SN_Type", DbType.AnsiString);
			para.Direction = ParameterDirection.Input;
            para.Value = model.SN_Type == null ? DBNull.Value : (object)model.SN_Type;
			cmdParms.AddParameter(para);
			para= new SqlParameter("@in_SortIndex", DbType.AnsiString);
			para.Direction = ParameterDirection.Input;
			para.Value = (model.SortIndex.HasValue?(object)model.SortIndex.Value:DBNull.Value);
			cmdParms.AddParameter(para);

        }

		/// <summary>
		/// 准备增加的sql和参数
		/// </summary>
        internal string PrepareAddCommand(Code.Model.CommonCodeUnit model)
        {
            // Builds the same INSERT as a self-contained literal for the batch methods. A null
            // property becomes the unquoted keyword null; any other value goes through
            // Convert.ToString, has each single quote doubled and is wrapped in quotes. For
            // example, StaticValue ab'c becomes 'ab''c' and Digit 5 becomes '5', leaving SQL
            // Server to convert the quoted text to the column type. No @@identity is appended, so
            // a batch reports only affected row counts.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("INSERT INTO [CommonCodeUnit](");
            strSql.Append("[Id],[CommonCodeId],[UnitKind],[StaticValue],[CodeKey],[Digit],[ConfigXml],[SequNo],[SN_Type],[SortIndex])");
            strSql.Append(" VALUES (");
			// For the nullable properties a comparison with null is true exactly when HasValue is
			// false, so an Id without a value is written as the keyword null.
			strSql.Append(model.Id == null ? "null" : "'" + Convert.ToString(model.Id).Replace("'", "''") + "'");
			strSql.Append(", ");
			strSql.Append(model.CommonCodeId == null ? "null" : "'" + Convert.ToString(model.CommonCodeId).Replace("'", "''") + "'");
			strSql.Append(", ");
			strSql.Append(model.UnitKind == null ? "null" : "'" + Convert.ToString(model.UnitKind).Replace("'", "''") + "'");
			strSql.Append(", ");
			strSql.Append(model.StaticValue == null ? "null" : "'" + Convert.ToString(model.StaticValue).Replace("'", "''") + "'");
			strSql.Append(", ");
			strSql.Append(model.CodeKey == null ? "null" : "'" + Convert.ToString(model.CodeKey).Replace("'", "''") + "'");
			strSql.Append(", ");
			strSql.Append(model.Digit == null ? "null" : "'" + Convert.ToString(model.Digit).Replace("'", "''") + "'");
			strSql.Append(", ");
			strSql.Append(model.ConfigXml == null ? "null" : "'" + Convert.ToString(model.ConfigXml).Replace("'", "''") + "'");
			strSql.Append(", ");
			strSql.Append(model.SequNo == null ? "null" : "'" + Convert.ToString(model.SequNo).Replace("'", "''") + "'");
			strSql.Append(", ");
			strSql.Append(model.SN_Type == null ? "null" : "'" + Convert.ToString(model.SN_Type).Replace("'", "''") + "'");
			strSql.Append(", ");
			strSql.Append(model.SortIndex == null ? "null" : "'" + Convert.ToString(model.SortIndex).Replace("'", "''") + "'");
            strSql.Append(")");
            return strSql.ToString();
        }

		/// <summary>
		/// 准备修改的sql和参数
		/// </summary>
        internal void PrepareUpdateCommand(Code.Model.CommonCodeUnit model, out StringBuilder strSql, out IDbParameters cmdParms)
        {
            // Every non-key column is assigned, so a null property on the model overwrites the
            // stored value with NULL; the model must carry all current values, not just the
            // changed ones. The row is chosen by Id alone, and Id itself is never updated.
            strSql = new StringBuilder();
            strSql.Append("UPDATE [CommonCodeUnit] SET ");
            strSql.Append("[CommonCodeId]=@in_CommonCodeId,");
            strSql.Append("[UnitKind]=@in_UnitKind,");
            strSql.Append("[StaticValue]=@in_StaticValue,");
            strSql.Append("[CodeKey]=@in_CodeKey,");
            strSql.Append("[Digit]=@in_Digit,");
            strSql.Append("[ConfigXml]=@in_ConfigXml,");
            strSql.Append("[SequNo]=@in_SequNo,");
            strSql.Append("[SN_Type]=@in_SN_Type,");
            strSql.Append("[SortIndex]=@in_SortIndex");
            strSql.Append(" WHERE [Id]=@in_Id");

			cmdParms = new DbParameters(this.AdoTemplate.DbProvider);

			IDataParameter para;
			para= new SqlParameter("@in_Id", DbType.AnsiString);
			para.Direction = ParameterDirection.Input;
			para.Value = (model.Id.HasValue?(object)model.Id.Value:DBNull.Value);
			cmdParms.AddParameter(para);
			para= new SqlParameter("@in_CommonCodeId", DbType.AnsiString);
			para.Direction = ParameterDirection.Input;
			para.Value = (model.CommonCodeId.HasValue?(object)model.CommonCodeId.Value:DBNull.Value);
			cmdParms.AddParameter(para);
			para= new SqlParameter("@in_UnitKind", DbType.AnsiString);
			para.Direction = ParameterDirection.Input;
            para.Value = model.UnitKind == null ? DBNull.Value : (object)model.UnitKind;
			cmdParms.AddParameter(para);
			para= new SqlParameter("@in_StaticValue", DbType.AnsiString);
			para.Direction = ParameterDirection.Input;
            para.Value = (model.StaticValue == null ? DBNull.Value : (object)model.StaticValue);
			cmdParms.AddParameter(para);
			para= new SqlParameter("@in_CodeKey", DbType.AnsiString);
			para.Direction = ParameterDirection.Input;
            para.Value = (model.CodeKey == null ? DBNull.Value : (object)model.CodeKey);
			cmdParms.AddParameter(para);
			para= new SqlParameter("@in_Digit", DbType.AnsiString);
			para.Direction = ParameterDirection.Input;
			para.Value = (model.Digit.HasValue?(object)model.Digit.Value:DBNull.Value);
			cmdParms.AddParameter(para);
			para= new SqlParameter("@in_ConfigXml", DbType.AnsiString);
			para.Direction = ParameterDirection.Input;
            para.Value = (model.ConfigXml == null ? DBNull.Value : (object)model.ConfigXml);
			cmdParms.AddParameter(para);
			para= new SqlParameter("@in_SequNo", DbType.AnsiString);
			para.Direction = ParameterDirection.Input;
            para.Value = (model.SequNo == null ? DBNull.Value : (object)model.SequNo);
			cmdParms.AddParameter(para);
			para= new SqlParameter("@in_SN_Type", DbType.AnsiString);
			para.Direction = ParameterDirection.Input;
            para.Value = (model.SN_Type == null ? DBNull.Value : (object)model.SN_Type);
			cmdParms.AddParameter(para);
			para= new SqlParameter("@in_SortIndex", DbType.AnsiString);
			para.Direction = ParameterDirection.Input;
			para.Value = (model.SortIndex.HasValue?(object)model.SortIndex.Value:DBNull.Value);
			cmdParms.AddParameter(para);
        }

		/// <summary>
		/// 准备修改的sql和参数
		/// </summary>
        internal string PrepareUpdateCommand(Code.Model.CommonCodeUnit model)
        {
            // Literal counterpart of the parameterized update, used by the batch Update methods,
            // with the same quoting as the literal INSERT. When the model has no Id the WHERE
            // becomes "[Id] is null", so the statement targets rows whose Id is NULL rather than
            // failing.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("UPDATE [CommonCodeUnit] SET ");
            strSql.Append(model.CommonCodeId == null ? "[CommonCodeId]=null" : "[CommonCodeId]='" + Convert.ToString(model.CommonCodeId).Replace("'", "''") + "'");
			strSql.Append(", ");
            strSql.Append(model.UnitKind == null ? "[UnitKind]=null" : "[UnitKind]='" + Convert.ToString(model.UnitKind).Replace("'", "''") + "'");
			strSql.Append(", ");
            strSql.Append(model.StaticValue == null ? "[StaticValue]=null" : "[StaticValue]='" + Convert.ToString(model.StaticValue).Replace("'", "''") + "'");
			strSql.Append(", ");
            strSql.Append(model.CodeKey == null ? "[CodeKey]=null" : "[CodeKey]='" + Convert.ToString(model.CodeKey).Replace("'", "''") + "'");
			strSql.Append(", ");
            strSql.Append(model.Digit == null ? "[Digit]=null" : "[Digit]='" + Convert.ToString(model.Digit).Replace("'", "''") + "'");
			strSql.Append(", ");
            strSql.Append(model.ConfigXml == null ? "[ConfigXml]=null" : "[ConfigXml]='" + Convert.ToString(model.ConfigXml).Replace("'", "''") + "'");
			strSql.Append(", ");
            strSql.Append(model.SequNo == null ? "[SequNo]=null" : "[SequNo]='" + Convert.ToString(model.SequNo).Replace("'", "''") + "'");
			strSql.Append(", ");
            strSql.Append(model.SN_Type == null ? "[SN_Type]=null" : "[SN_Type]='" + Convert.ToString(model.SN_Type).Replace("'", "''") + "'");
			strSql.Append(", ");
            strSql.Append(model.SortIndex == null ? "[SortIndex]=null" : "[SortIndex]='" + Convert.ToString(model.SortIndex).Replace("'", "''") + "'");
            strSql.Append(" WHERE ");
            strSql.Append(model.Id == null ? "[Id] is null" : "[Id]='" + Convert.ToString(model.Id).Replace("'", "''") + "'");
            return strSql.ToString();
        }

		/// <summary>
		/// 准备删除的sql和参数
		/// </summary>
        internal void PrepareDeleteCommand(Guid? Id, out StringBuilder strSql, out IDbParameters cmdParms)
        {
            // Deletes the single row whose Id equals the parameter. Delete returns the affected
            // count, which is 0 when no row has that Id.
            strSql = new StringBuilder();
            strSql.Append("DELETE FROM [CommonCodeUnit] ");
            strSql.Append(" WHERE [Id]=@in_Id");
            cmdParms = new DbParameters(this.AdoTemplate.DbProvider);

			IDataParameter para;
			para= new SqlParameter("@in_Id", DbType.AnsiString);
			para.Direction = ParameterDirection.Input;
			para.Value = ( Id );
			cmdParms.AddParameter(para);
        }

		/// <summary>
		/// 准备删除的sql和参数
		/// </summary>
        internal string PrepareDeleteCommand(Code.Model.CommonCodeUnit model)
        {
            // Literal DELETE for the batch methods. Only the model's Id is read, and a model
            // without an Id yields "[Id] is null".
            StringBuilder strSql = new StringBuilder();
            strSql.Append("DELETE FROM [CommonCodeUnit] ");
            strSql.Append(" WHERE ");
            strSql.Append(model.Id == null ? "[Id] is null" : "[Id]='" + Convert.ToString(model.Id).Replace("'", "''") + "'");
            return strSql.ToString();
        }

		/// <summary>
		/// 准备判断数据是否存在的sql和参数
		/// </summary>
        internal void PrepareExistCommand(Guid? Id, out StringBuilder strSql, out IDbParameters cmdParms)
        {
            // COUNT(1) returns one integer, which Exists compares with zero.
            strSql = new StringBuilder();
            strSql.Append("SELECT COUNT(1) FROM [CommonCodeUnit]");
            strSql.Append(" WHERE [Id]=@in_Id");
            cmdParms = new DbParameters(this.AdoTemplate.DbProvider);

			IDataParameter para;
			para= new SqlParameter("@in_Id", DbType.AnsiString);
			para.Direction = ParameterDirection.Input;
			para.Value = ( Id );
			cmdParms.AddParameter(para);
        }

		/// <summary>
		/// 准备获取实体的sql和参数
		/// </summary>
        internal void PrepareGetModelCommand(Guid? Id, out StringBuilder strSql, out IDbParameters cmdParms)
        {
            // SELECT * returns every column, and PrepareModel reads the columns it needs by name,
            // so the column order in the table does not matter.
            strSql = new StringBuilder();
            strSql.Append("SELECT * FROM [CommonCodeUnit] ");
            strSql.Append(" WHERE [Id]=@in_Id");
            cmdParms = new DbParameters(this.AdoTemplate.DbProvider);

			IDataParameter para;
			para= new SqlParameter("@in_Id", DbType.AnsiString);
			para.Direction = ParameterDirection.Input;
			para.Value = ( Id );
			cmdParms.AddParameter(para);
        }

		/// <summary>
		/// 准备实体
		/// </summary>
        internal void PrepareModel(Code.Model.CommonCodeUnit model, DataRow dr)
        {
            // Indexing a DataRow by a name the result does not contain throws. Every query whose
            // rows reach here must therefore return all ten columns, as the SELECT * queries in
            // this class do.
            model.Id = DAOHelper.GetGuid(dr["Id"]);
            model.CommonCodeId = DAOHelper.GetGuid(dr["CommonCodeId"]);
            model.UnitKind = DAOHelper.GetString(dr["UnitKind"]);
            model.StaticValue = DAOHelper.GetString(dr["StaticValue"]);
            model.Digit = DAOHelper.GetInt(dr["Digit"]);
            model.CodeKey = DAOHelper.GetString(dr["CodeKey"]);
            model.ConfigXml = DAOHelper.GetString(dr["ConfigXml"]);
            model.SequNo = DAOHelper.GetString(dr["SequNo"]);
            model.SN_Type = DAOHelper.GetString(dr["SN_Type"]);
            model.SortIndex = DAOHelper.GetInt(dr["SortIndex"]);
        }

		/// <summary>
		/// 准备查询和排序
		/// </summary>
        internal void PrepareAppendWhereAndOrderCommand(ref StringBuilder strSql, out IDbParameters cmdParms, string whereString, string orderString, params object[] parms)
        {
            // Binds values positionally: the i-th @name found in whereString receives parms[i].
            // For "CommonCodeId=@cid and UnitKind=@k" with values {"a","b"}, @cid gets "a" and @k
            // gets "b". A name written twice is matched twice, so it needs two values and is added
            // as two parameters. Every public caller passes null for orderString, so ordering
            // reaches the SQL only through a whereString that starts with order by.
            cmdParms = new DbParameters(this.AdoTemplate.DbProvider);

            //查询条件，获取参数
            Regex reg = new Regex(@"@(\w+)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // Regex.Matches throws on a null input, so a null whereString fails here, before the
            // emptiness check further down. An empty string yields no matches and no parameters.
            MatchCollection mc = reg.Matches(whereString);
            for (int i = 0; i < mc.Count; i++)
            {
                IDataParameter para;
                para = new SqlParameter("@" + mc[i].Groups[1].Value, DbType.AnsiString);
                para.Direction = ParameterDirection.Input;
                // Fewer values than placeholders throws, with a message naming the first unmatched
                // parameter. Surplus values are ignored.
                if (parms == null || parms.Length < (i + 1))
                    throw new Exception("对不起， @" + mc[i].Groups[1].Value + " 参数的值未提供！") ;
                // The public callers pass string[] into this object[] parameter. Each value is
                // bound as AnsiString, leaving SQL Server to convert it for comparison with the
                // column.
                para.Value = parms[i];
                cmdParms.AddParameter(para);
            }

            //构建where语句
            if (!string.IsNullOrEmpty(whereString))
            {
                // A whereString that begins with "order" followed by "by" is taken as an ordering
                // clause and appended without "where", so a caller can sort without filtering.
                // TrimStart strips any leading run of the letters o, r, d and e, so "order by
                // SortIndex" becomes " by SortIndex" and passes the check.
                string lowerwhere = whereString.Trim().ToLower();
                //判断where是否开始出现order by语句
                if (lowerwhere.StartsWith("order") && lowerwhere.TrimStart("order".ToCharArray()).Trim().StartsWith("by"))
                {
                    strSql.Append(" " + whereString);
                }
                else
                    strSql.Append(" where " + whereString);
            }
            //构建orderby语句
            if (!string.IsNullOrEmpty(orderString))
                strSql.Append(" order by " + orderString);
        }

		#endregion

		#region 增加、修改和删除方法

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(Code.Model.CommonCodeUnit model)
		{           
            StringBuilder strSql;
            IDbParameters cmdParms;
            PrepareAddCommand(model, out strSql, out cmdParms);
            // ExecuteScalar returns the value of the trailing select @@identity. When that value
            // is NULL the method returns 0; otherwise it returns the value converted to int.
            object identity= AdoTemplate.ExecuteScalar(CommandType.Text, strSql.ToString(), cmdParms);
            if (identity == DBNull.Value)
                return 0;
            else
                return Convert.ToInt32(identity);
		}

		/// <summary>
		/// 增加一批数据
		/// </summary>
		public int Add(List<Code.Model.CommonCodeUnit> modelList)
		{
			// Concatenates one literal INSERT per model, each followed by a semicolon, and sends
			// them in a single ExecuteNonQuery. Three models produce "INSERT ...;INSERT ...;INSERT
			// ...;", which returns 3 when each inserts one row. An empty list leaves sql empty and
			// returns 0 without contacting the database, while a null list throws in the foreach.
			string sql="";   
			foreach(Code.Model.CommonCodeUnit model in modelList)
			{
                sql = sql +  PrepareAddCommand(model) + ";";
            }
            //执行
            if (!string.IsNullOrEmpty(sql))
                return base.AdoTemplate.ExecuteNonQuery(CommandType.Text, sql);
            else
                return 0;			
		}

		/// <summary>
		/// 增加一批数据
		/// </summary>
		public int AddTrans(List<Code.Model.CommonCodeUnit> modelList)
		{  

            // Required propagation joins a transaction already active for this DbProvider or
            // starts a new one, and a new manager is created on each call. The AdoTemplate call in
            // the try joins this transaction when it uses the same provider, since Spring binds
            // the transaction's connection to the current thread.
            DefaultTransactionDefinition transDefinition = new DefaultTransactionDefinition();
            transDefinition.PropagationBehavior = TransactionPropagation.Required;
            IPlatformTransactionManager transManager = new Spring.Data.Core.AdoPlatformTransactionManager(base.DbProvider);            
            ITransactionStatus transStatus =transManager.GetTransaction(transDefinition);

            int result;
            try
            {				
			    string sql="";   
			    foreach(Code.Model.CommonCodeUnit model in modelList)
			    {
                    sql = sql +  PrepareAddCommand(model) + ";";
                }
                //执行
                if (!string.IsNullOrEmpty(sql))
                    result = base.AdoTemplate.ExecuteNonQuery(CommandType.Text, sql);
                else
                    result = 0;	
            }
            catch (Exception ex)
            {
                // Any failure while building or running the batch rolls back every statement of
                // the batch before the exception is rethrown. Commit is reached only when the try
                // completes.
                transManager.Rollback(transStatus);
                throw ex;
            }

            transManager.Commit(transStatus);

            return result;
		}

	
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(Code.Model.CommonCodeUnit model)
		{
            // Returns the number of rows updated, which is 0 when no row has the model's Id.
            StringBuilder strSql;
            IDbParameters cmdParms;
            PrepareUpdateCommand(model, out strSql, out cmdParms);
			return base.AdoTemplate.ExecuteNonQuery(CommandType.Text,strSql.ToString(),cmdParms);           
		}

		/// <summary>
		/// 更新一批数据
		/// </summary>
		public int Update(List<Code.Model.CommonCodeUnit> modelList)
		{
            // Same batching as the list Add: one literal UPDATE per model, joined with semicolons
            // and sent in a single round trip, with 0 returned for an empty list.
            string strSql = "";
			foreach(Code.Model.CommonCodeUnit model in modelList)
			{
                strSql = strSql + PrepareUpdateCommand(model) + ";";
			}
            //执行
            if (!string.IsNullOrEmpty(strSql))
                return base.AdoTemplate.ExecuteNonQuery(CommandType.Text, strSql);
            else
                return 0;			
		}

		/// <summary>
		/// 更新一批数据
		/// </summary>
		public int UpdateTrans(List<Code.Model.CommonCodeUnit> modelList)
		{  
            // Same transaction handling as AddTrans, so all updates in the batch commit together
            // or are rolled back on any exception.
            DefaultTransactionDefinition transDefinition = new DefaultTransactionDefinition();
            transDefinition.PropagationBehavior = TransactionPropagation.Required;
            IPlatformTransactionManager transManager = new Spring.Data.Core.AdoPlatformTransactionManager(base.DbProvider);            
            ITransactionStatus transStatus =transManager.GetTransaction(transDefinition);

            int result;
            try
            {				
			    string strSql="";   
			    foreach(Code.Model.CommonCodeUnit model in modelList)
			    {
                    strSql = strSql + PrepareUpdateCommand(model) + ";";
                }
                //执行
                if (!string.IsNullOrEmpty(strSql))
                    result = base.AdoTemplate.ExecuteNonQuery(CommandType.Text, strSql);
                else
                    result = 0;	
            }
            catch (Exception ex)
            {
                transManager.Rollback(transStatus);
                throw ex;
            }

            transManager.Commit(transStatus);

            return result;
		}

	
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(Guid? Id)
		{
            StringBuilder strSql;
            IDbParameters cmdParms;
            PrepareDeleteCommand(Id, out strSql, out cmdParms);
			return base.AdoTemplate.ExecuteNonQuery(CommandType.Text,strSql.ToString(),cmdParms);
		}

		/// <summary>
		/// 按条件删除数据
		/// </summary>
		public int DeleteByWhere(string whereString, params string[] parms)
		{
            // "DELETE [CommonCodeUnit]" omits the optional FROM keyword, which T-SQL accepts. An
            // empty whereString appends no condition, so the statement removes every row in the
            // table.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("DELETE [CommonCodeUnit] ");
            IDbParameters cmdParms;
		    PrepareAppendWhereAndOrderCommand(ref strSql, out cmdParms, whereString, null, parms);
			return base.AdoTemplate.ExecuteNonQuery(CommandType.Text, strSql.ToString(), cmdParms);
		}

		/// <summary>
		/// 删除一批数据
		/// </summary>
		public int Delete(List<Code.Model.CommonCodeUnit> modelList)
		{
			// Builds literal DELETE statements keyed on each model's Id and joins them into one
			// batch. Returns the total affected count, or 0 for an empty list.
			string strSql="";
			foreach (Code.Model.CommonCodeUnit model in modelList)
			{
                strSql = strSql + PrepareDeleteCommand(model)+";";
			}
            //执行
            if (!string.IsNullOrEmpty(strSql))
                return base.AdoTemplate.ExecuteNonQuery(CommandType.Text, strSql);
            else
                return 0;			
		}

		/// <summary>
		/// 删除一批数据
		/// </summary>
		public int DeleteTrans(List<Code.Model.CommonCodeUnit> modelList)
		{  
            // Runs the same delete batch inside a transaction, so the rows are removed all
            // together or not at all.
            DefaultTransactionDefinition transDefinition = new DefaultTransactionDefinition();
            transDefinition.PropagationBehavior = TransactionPropagation.Required;
            IPlatformTransactionManager transManager = new Spring.Data.Core.AdoPlatformTransactionManager(base.DbProvider);            
            ITransactionStatus transStatus =transManager.GetTransaction(transDefinition);

            int result;
            try
            {				
                string strSql = "";
                foreach (Code.Model.CommonCodeUnit model in modelList)
                {
                    strSql = strSql + PrepareDeleteCommand(model) + ";";
                }
                //执行
                if (!string.IsNullOrEmpty(strSql))
                    result = base.AdoTemplate.ExecuteNonQuery(CommandType.Text, strSql);
                else
                    result = 0;	
            }
            catch (Exception ex)
            {
                transManager.Rollback(transStatus);
                throw ex;
            }

            transManager.Commit(transStatus);

            return result;
		}

		#endregion

		#region 公用方法

		/// <summary>
		/// 获取实体
		/// </summary>
		public Code.Model.CommonCodeUnit GetModel(Guid? Id)
		{
            StringBuilder strSql;
            IDbParameters cmdParms;
            PrepareGetModelCommand(Id, out strSql, out cmdParms);
            // DataTableCreateWithParams loads the result into a DataTable. Only the first row is
            // mapped, and null is returned when no row matches.
            DataTable dt= base.AdoTemplate.DataTableCreateWithParams(CommandType.Text, strSql.ToString(), cmdParms);
            if (dt.Rows.Count > 0)
            {
                return GetModel(dt.Rows[0]);
            }
			return null;           
		}

        /// <summary>
        /// 按条件获取实体
        /// </summary>
        public Code.Model.CommonCodeUnit GetModelByWhere(string whereString, params string[] parms)
        {
            // When several rows satisfy the condition, only the first row of the result is
            // returned, in whatever order the server produces unless the whereString itself starts
            // with order by. No match gives null.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM [CommonCodeUnit] ");
            IDbParameters cmdParms;
            PrepareAppendWhereAndOrderCommand(ref strSql, out cmdParms, whereString, null, parms);
            DataTable dt = base.AdoTemplate.DataTableCreateWithParams(CommandType.Text, strSql.ToString(), cmdParms);
            if (dt.Rows.Count > 0)
            {
                return GetModel(dt.Rows[0]);
            }
            return null;
        }

		/// <summary>
		/// 判断记录是否存在
		/// </summary>
		public bool Exists(Guid? Id)
		{
            StringBuilder strSql;
            IDbParameters cmdParms;
            PrepareExistCommand(Id, out strSql, out cmdParms);
            // The count comes back as an object and is parsed through its string form. Any
            // positive count means the Id exists.
            object count = base.AdoTemplate.ExecuteScalar(CommandType.Text, strSql.ToString(), cmdParms);	
            return int.Parse(count.ToString()) > 0;
		}

        /// <summary>
        /// 判断记录是否存在
        /// </summary>
        public bool ExistsByWhere(string whereString, params string[] parms)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT count(1) FROM [CommonCodeUnit] ");
            IDbParameters cmdParms;
            PrepareAppendWhereAndOrderCommand(ref strSql, out cmdParms, whereString, null, parms);
            // Same count-then-compare as Exists, over the rows matching the caller's condition; an
            // empty whereString counts the whole table.
            object count = base.AdoTemplate.ExecuteScalar(CommandType.Text, strSql.ToString(), cmdParms);
            return int.Parse(count.ToString()) > 0;
        }

		/// <summary>
		/// 获取总记录数
		/// </summary>
		public int GetCount()
		{			
			// Counts every row with no condition. GetPageList and GetPageDataTable use this count
			// as the page total.
			object count=base.AdoTemplate.ExecuteScalar(CommandType.Text,"SELECT count(1) FROM CommonCodeUnit");
			return int.Parse(count.ToString());
		}

		/// <summary>
		/// 按条件获取总记录数
		/// </summary>
		public int GetCountByWhere(string whereString, params string[] parms)
		{
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT count(1) FROM [CommonCodeUnit] ");
            IDbParameters cmdParms;
            PrepareAppendWhereAndOrderCommand(ref strSql, out cmdParms, whereString, null, parms);
			// The ByWhere paging methods call this with the same whereString and parms as their
			// select, so the count and the rows cover the same condition.
			object count = base.AdoTemplate.ExecuteScalar(CommandType.Text, strSql.ToString(), cmdParms);
			return int.Parse(count.ToString());
		}

		/// <summary>
		/// 获取实体列表
		/// </summary>
		public List<Code.Model.CommonCodeUnit> GetList()
		{
			StringBuilder strSql=new StringBuilder("SELECT * FROM [CommonCodeUnit]");
			// Loads the whole table and maps each row to a model, in the order the rows are
			// returned.
			return GetList(base.AdoTemplate.DataTableCreate(CommandType.Text,strSql.ToString()));
		}

		/// <summary>
		/// 按条件获取实体列表
		/// </summary>
		public List<Code.Model.CommonCodeUnit> GetListByWhere(string whereString, params string[] parms)
        {
            StringBuilder strSql = new StringBuilder("SELECT * FROM [CommonCodeUnit]");
            IDbParameters cmdParms;
            PrepareAppendWhereAndOrderCommand(ref strSql, out cmdParms, whereString, null, parms);
            // Same mapping as GetList, restricted to rows matching the condition.
            return GetList(base.AdoTemplate.DataTableCreateWithParams(CommandType.Text, strSql.ToString(), cmdParms));
        }

		/// <summary>
		/// 以DataTable形式获取列表
		/// </summary>
		public DataTable GetDataTable()
		{
			StringBuilder strSql=new StringBuilder("SELECT * FROM [CommonCodeUnit]");
			// Returns the raw rows without mapping, with the column names and types the server
			// reports.
			return base.AdoTemplate.DataTableCreate(CommandType.Text,strSql.ToString()); 
		}

		/// <summary>
		/// 按条件获取DataTable
		/// </summary>
		public DataTable GetDataTableByWhere(string whereString, params string[] parms)
		{
            StringBuilder strSql = new StringBuilder("SELECT * FROM [CommonCodeUnit]");
            IDbParameters cmdParms;
            PrepareAppendWhereAndOrderCommand(ref strSql, out cmdParms, whereString, null, parms);
            return base.AdoTemplate.DataTableCreateWithParams(CommandType.Text, strSql.ToString(), cmdParms);
		}

		/// <summary>
		/// 获取分页列表
		/// </summary>
		public PageList<Code.Model.CommonCodeUnit> GetPageList(PageInfo pi)
		{
            // The count is stored in pi, and pi.Compute() is called before FirstIndex and PageSize
            // are read; that order is kept here. The whole table is then loaded with no ORDER BY
            // and GetPageList copies out the requested slice in memory, so which rows fall on a
            // page follows the order the server returns.
            pi.RecordCount = GetCount();
            pi.Compute();
			PageList<Code.Model.CommonCodeUnit> pageList = new PageList<Code.Model.CommonCodeUnit>(pi);
			DataTable dt = base.AdoTemplate.DataTableCreate(CommandType.Text, "SELECT * FROM CommonCodeUnit");
			pageList.List = GetPageList(dt, pi.FirstIndex, pi.PageSize);
            return pageList;
		}

        /// <summary>
        /// 按条件获取分页列表
        /// </summary>
        public PageList<Code.Model.CommonCodeUnit> GetPageListByWhere(PageInfo pi, string whereString, params string[] parms)
        {
            // The count and the page query use the same condition and values, but each call of
            // PrepareAppendWhereAndOrderCommand builds its own parameter set from parms.
            pi.RecordCount = GetCountByWhere(whereString, parms);
            pi.Compute();
            StringBuilder strSql = new StringBuilder("SELECT * FROM [CommonCodeUnit] ");
            IDbParameters cmdParms;
            PrepareAppendWhereAndOrderCommand(ref strSql, out cmdParms, whereString, null, parms);
            PageList<Code.Model.CommonCodeUnit> pageList = new PageList<Code.Model.CommonCodeUnit>(pi);
            DataTable dt = base.AdoTemplate.DataTableCreateWithParams(CommandType.Text, strSql.ToString(), cmdParms);
            pageList.List = GetPageList(dt, pi.FirstIndex, pi.PageSize);
            return pageList;
        }

		/// <summary>
		/// 获取分页DataTable
		/// </summary>
		public DataTable GetPageDataTable(PageInfo pi)
		{
            // Same steps as GetPageList, but returns the rows as a DataTable instead of models.
            pi.RecordCount = GetCount();
            pi.Compute();
            DataTable dt = base.AdoTemplate.DataTableCreate(CommandType.Text, "SELECT * FROM [CommonCodeUnit]");
            return GetPageDataTable(dt, pi.FirstIndex, pi.PageSize);				
		}

        /// <summary>
        /// 按条件获取分页DataTable
        /// </summary>
        public DataTable GetPageDataTableByWhere(PageInfo pi, string whereString, params string[] parms)
        {
            // Filtered version of GetPageDataTable; the count and the rows come from two separate
            // queries with the same condition.
            pi.RecordCount = GetCountByWhere(whereString, parms);
            pi.Compute();
            StringBuilder strSql = new StringBuilder("SELECT * FROM [CommonCodeUnit] ");
            IDbParameters cmdParms;
            PrepareAppendWhereAndOrderCommand(ref strSql, out cmdParms, whereString, null, parms);
            DataTable dt = base.AdoTemplate.DataTableCreateWithParams(CommandType.Text, strSql.ToString(), cmdParms);
            return GetPageDataTable(dt, pi.FirstIndex, pi.PageSize);
        }

        #endregion

		#region 给DataRow 赋值

        //从DataRow返回实体
        private Code.Model.CommonCodeUnit GetModel(DataRow dr)
        {
            // Creates a fresh model for each row, so models returned by separate calls never share
            // an instance.
            Code.Model.CommonCodeUnit model = new Code.Model.CommonCodeUnit();
            PrepareModel(model, dr);
            return model;
        }
		 
        //给实体列表赋值
        private List<Code.Model.CommonCodeUnit> GetList(DataTable dt)
        {
            // Maps rows in table order. An empty table gives an empty list, never null.
            List<Code.Model.CommonCodeUnit> list = new List<Code.Model.CommonCodeUnit>();
            foreach (DataRow dr in dt.Rows)
			{
                list.Add(GetModel(dr));
			}
            return list;
        }

        /// <summary>
        /// 从DataTable中获取分页数据
        /// </summary>
        private List<Code.Model.CommonCodeUnit> GetPageList(DataTable dt, int first, int count)
        {
            // first is the zero-based index of the first row to take, and count is the most rows
            // to copy. With 25 rows, first 20 and count 10, j runs from 20 to 24 and five models
            // come back. A first of 25 or more returns an empty list, as does a count of 0. first
            // must not be negative, because the loop indexes dt.Rows[j] directly.
            List<Code.Model.CommonCodeUnit> list = new List<Code.Model.CommonCodeUnit>();
            if (first >= dt.Rows.Count)
                return list;
            for (int i = 0, j = first; i < count && j < dt.Rows.Count; j++, i++)
            {
                list.Add(GetModel(dt.Rows[j]));
            }
            return list;
        }

        /// <summary>
        /// 从DataTable中获取分页数据
        /// </summary>
        private DataTable GetPageDataTable(DataTable dt, int first, int count)
        {
            // Clone copies the column schema with no rows, so an out-of-range page still returns a
            // table with the right columns. ImportRow then copies each selected row's values into
            // it. The slicing matches GetPageList: 25 rows with first 20 and count 10 yield five
            // rows.
            DataTable dtNew = dt.Clone();
            if (first >= dt.Rows.Count)
                return dtNew;
            for (int i = 0, j = first; i < count && j < dt.Rows.Count; j++, i++)
            {
                dtNew.ImportRow(dt.Rows[j]);
            }
            return dtNew;
        }

		#endregion 

    }
}
