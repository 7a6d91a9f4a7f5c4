/*
 * Reads and writes a MySQL database for an online bid-opening process: projects, their packs,
 * supplier sign-ups, supplier check-ins, encrypted discount bids, project session dates and
 * supplier questions. Each public method builds a SQL string, calls Open to create a fresh
 * connection in the shared conn field, runs one adapter Fill or ExecuteNonQuery (or a short loop
 * of them), then calls CloseConn. The connection string is read once per instance from a system
 * parameter and Base64-decoded by BaseStr while the fields are initialized. Most failures are
 * logged to the debug log and become null, false, an empty result or a partly filled DataSet,
 * depending on the method. Some query methods splice caller-supplied SQL fragments into the text,
 * while the remaining values are bound as named MySQL parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using ZENROVIA.Model.ModelOnline;
using ZENROVIA.Comm;
using ZENROVIA.Model;
using ZENROVIA.CommClass;

using MySql.Data.MySqlClient;
using TELDARA.LOG;
using ZENROVIA.Model.New_Model;

namespace ZENROVIA.DAL.Online_DAL
{
    /// <summary>
    /// Each instance keeps its own connection string and one conn field, which only ever holds the
    /// connection from the latest Open. Every method overwrites and then closes that single field,
    /// so calls on the same instance must not overlap; one call's CloseConn would close the other's
    /// connection.
    /// </summary>
    public class DAL_Online
    {
        /// <summary>
        /// Holds the connection most recently created by Open. It is null until the first Open and
        /// afterwards still refers to the last, closed connection, which is why the catch blocks
        /// test it for null before calling CloseConn.
        /// </summary>
        private MySqlConnection conn = null;
        /// <summary>
        /// Evaluated when an instance is constructed: the system parameter is fetched and passed
        /// through BaseStr. A parameter that is not valid Base64 makes Convert.FromBase64String
        /// throw, so construction fails before any method can run.
        /// </summary>
        private string conStrxygh = BaseStr(SysConfig.GetSystemParamByName("conStrxygh"));

        /// <summary>
        /// Does no work of its own; all setup happens in the field initializers above.
        /// </summary>
        public DAL_Online()
        {
        }

        /// <summary>
        /// 打开数据库连接
        /// </summary>
        private bool Open(string _conn)
        {
            // Either opens conn and returns true, or logs the driver's message and throws a new
            // generic Exception. The original exception is not attached to the new one, so callers
            // cannot see its type.
            bool isOpen = false;
            try
            {
                // A new MySqlConnection object is created on every call and stored in the shared
                // field, replacing whatever the previous call left there.
                conn = new MySqlConnection(_conn);
                conn.Open();
                isOpen = true;
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("打开MySql数据库失败，原因为：{0}", ex.Message));
                // The thrown message is user-facing text about the network; the actual cause
                // survives only in the debug log line written just before it.
                throw new Exception("数据库连接失败!请检查网络或联系网络人员！");
            }
            return isOpen;
        }

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        private void CloseConn()
        {
            // Requires that Open has run at least once; on a fresh instance conn is null and this
            // line throws NullReferenceException.
            conn.Close();
        }

        /// <summary>
        /// 检验数据库连接
        /// </summary>
        public string TestConn()
        {
            // Opening is the whole test. There is no catch here, so when the connection cannot be
            // opened, Open's exception propagates to the caller instead of producing a message
            // string.
            string msg = string.Empty;
            if (Open(conStrxygh))
            {
                msg = "success";
            }
            else
            {
                msg = "false";
            }
            CloseConn();
            return msg;
        }

        #region 获取项目数据
        /// <summary>
        /// 获取列表数据
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        public DataSet GetProList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            //查询的字段
            strSql.Append(@"select UUID,Proj_Id,Sche_Id,Proj_Code,Intra_Proj_Code,Proj_Nm,BidCall_Org,Purchase_Kind_Code,
BidTender_Begin_Date,BidTender_End_Date,BidTender_Addr,BidOpen_Begin_Date,BidEva_Date,BidCall_Leader_Nm,
Proj_Leader_Nm,Proj_Leader_Tel,Get_Bid_Kind,BidOpen_Addr,Create_Id,Create_Org_Id,
Est_Date,Proj_State,Attach_Id,Audit_User_Id,Proj_Get_State,Sign_begin_date,Sign_end_date,'集采机构' as Purchaser_Nm ");
            // Every row carries the same constant Purchaser_Nm literal from the column list, not a
            // stored value.
            strSql.Append(" FROM T_4_Proj_Info ");
            //查询条件
            if (strWhere.Trim() != "")
            {
                // strWhere is appended verbatim after "where", so it must be a complete MySQL
                // condition, e.g. "Proj_State = '40'". An empty or whitespace-only string returns
                // every project. A null strWhere throws at Trim before the try block, so that
                // exception reaches the caller unlogged.
                strSql.Append(" where " + strWhere);
            }
            //执行查询
            try
            {
                // On success the DataSet holds one table, which the adapter names "Table". Any
                // exception inside the try, including one thrown by Open, is logged and turns into
                // a null return, so callers must check for null.
                if (Open(conStrxygh))
                {
                    MySqlDataAdapter msqldta = new MySqlDataAdapter();
                    // Because conn is already open, Fill uses it and leaves it open, so the
                    // CloseConn that follows is what releases it.
                    msqldta.SelectCommand = new MySqlCommand(strSql.ToString(), conn);
                    msqldta.Fill(ds);
                    CloseConn();
                }
                return ds;
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.GetProList() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
                return null;
            }
        }
        #endregion

        #region 查询供应商是否签到
        /// <summary>
        /// For one project and one supplier, lists each pack the supplier signed up for in
        /// T_4_BidTender_Sign, with check-in details left-joined from T_4_Supply_Sign on project,
        /// pack and supplier. A sign-up with no check-in row gets Sign_State "未签到" and a null
        /// Sign_Date; any check-in row, whatever its stored state, yields "已签到". The derived table
        /// t adds the pack name and the project's bid-opening time. IF_PAY is always an empty
        /// string. Returns null on failure.
        /// </summary>
        public DataSet GetSupplySignData(string _proj_id, string _supply_id)
        {
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            strSql.Append(" select b.Supply_Nm,b.Contact_Tel as Supply_Tel,c.Sign_Date,IF(c.Sign_State is NULL,'未签到','已签到') as Sign_State, ");
            strSql.Append(" b.Sign_Id,b.Supply_Id,b.proj_id, ");
            strSql.Append(" b.Proj_Items_Id as PackGroup_Id,c.Remarks,'' as IF_PAY,b.File_ID,t.PackGroup_Nm, t.BidOpen_Begin_Date ");
            strSql.Append(" from((T_4_BidTender_Sign  b ");
            strSql.Append(" left join T_4_Supply_Sign  c on b.proj_id = c.proj_Id  and b.Proj_Items_Id = c.PackGroup_Id and b.Supply_Id = c.Supply_Id) ");
            strSql.Append(" left join (select m.BidOpen_Begin_Date, n.PackGroup_Nm, n.Proj_Id, n.Proj_Items_Id  from T_4_Proj_Info m  ");
            strSql.Append(" left join T_4_Proj_Items n on m.Proj_Id = n.Proj_Id )  t on b.proj_id = t.proj_Id  and b.Proj_Items_Id = t.Proj_Items_Id )  ");
            strSql.Append(" where b.Proj_Id = @Proj_Id  ");
            strSql.Append(" and b.Supply_Id = @Supply_Id  ");
            try
            {
                if (Open(conStrxygh))
                {
                    MySqlDataAdapter msqldta = new MySqlDataAdapter();
                    msqldta.SelectCommand = new MySqlCommand(strSql.ToString(), conn);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Id", _proj_id);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Supply_Id", _supply_id);
                    msqldta.Fill(ds);
                    CloseConn();
                }
                return ds;
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.GetSupplySignData() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
                return null;
            }
        }
        #endregion

        #region 查询项目场次日期
        /// <summary>
        /// Returns all t_4_proj_set rows for the project, or null on failure. SelectProSet runs the
        /// same query but returns the DataSet instead of null when something fails.
        /// </summary>
        public DataSet GetProjSet(string _proj_id)
        {
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            strSql.Append(" select * from t_4_proj_set t where 1=1 ");
            strSql.Append(" and t.proj_id = @Proj_Id  ");
            try
            {
                if (Open(conStrxygh))
                {
                    MySqlDataAdapter msqldta = new MySqlDataAdapter();
                    msqldta.SelectCommand = new MySqlCommand(strSql.ToString(), conn);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Id", _proj_id);
                    msqldta.Fill(ds);
                    CloseConn();
                }
                return ds;
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.GetProjSet() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
                return null;
            }
        }
        #endregion

        #region 是否存在签到记录
        /// <summary>
        /// True when at least one check-in row exists for the exact supplier, project and pack in
        /// the model. Any failure, including an unreachable database, is logged and reported as
        /// false, so false does not separate "not checked in" from "could not check".
        /// </summary>
        public bool IsSupplySign(ZENROVIA.Model.T_4_Supply_Sign model)
        {
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            strSql.Append(" select * from T_4_Supply_Sign ");
            strSql.Append(" where Supply_Id = @Supply_Id");
            strSql.Append(" and Proj_Id = @Proj_Id");
            strSql.Append(" and PackGroup_Id = @PackGroup_Id");
            //执行查询
            try
            {
                if (Open(conStrxygh))
                {
                    MySqlDataAdapter msqldta = new MySqlDataAdapter();
                    msqldta.SelectCommand = new MySqlCommand(strSql.ToString(), conn);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Supply_Id", model.SUPPLY_ID);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Id", model.PROJ_ID);
                    msqldta.SelectCommand.Parameters.AddWithValue("@PackGroup_Id", model.PACKGROUP_ID);
                    msqldta.Fill(ds);
                    CloseConn();
                }
                // Tables[0] exists here because Fill adds a result table for a successful SELECT
                // even when it returns zero rows.
                return ds.Tables[0].Rows.Count > 0;
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.IsSupplySign() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
                return false;
            }
        }
        #endregion

        #region 根据项目Id查询model
        /// <summary>
        /// packgroupID is matched against Proj_Items_Id, so the lookup key is project, pack and
        /// supplier. There are three outcomes: a filled model from the first matching row, a new
        /// empty model when nothing matches, and null when an exception is logged.
        /// </summary>
        public T_4_BidTender_Sign GetModelByProjId(string proj_Id, string packgroupID, string supply_Id)
        {
            StringBuilder strSql = new StringBuilder();
            // The selected columns must include every column DataRowToModel reads by name, because
            // a missing column makes the row indexer throw. IF_QUA_PASS, IF_BIDCONFIRM and
            // SIGN_DATE are fetched as well; only SIGN_DATE is copied.
            strSql.Append(@" select UUID,SIGN_ID,PROJ_ID,SIGN_DATE,SUPPLY_ID,SUPPLY_NM,IF_ORIGINAL,PROJ_ITEMS_ID,ITEM_NO,
 BIDTENDER_BRAND_NM,BIDTENDER_BRAND_ID,CONTACT_NM,CONTACT_TEL,BIDTENDER_STATE,IF_QUA_PASS,IF_BIDCONFIRM,FILE_ID,QUA_FILE_ID ");
            strSql.Append(" from T_4_BidTender_Sign where Proj_Id=@Proj_Id and Proj_Items_Id =@Proj_Items_Id and Supply_Id=@Supply_Id");
            T_4_BidTender_Sign model = new T_4_BidTender_Sign();
            DataSet ds = new DataSet();
            try
            {
                if (Open(conStrxygh))
                {
                    MySqlDataAdapter msqldta = new MySqlDataAdapter();
                    msqldta.SelectCommand = new MySqlCommand(strSql.ToString(), conn);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Id", proj_Id);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Items_Id", packgroupID);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Supply_Id", supply_Id);
                    msqldta.Fill(ds);
                    CloseConn();
                }
                if (ds != null && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    // Only the first row is converted; if several rows share the key, the others
                    // are ignored.
                    return model = DataRowToModel(ds.Tables[0].Rows[0]);
                }
                else
                {
                    return new T_4_BidTender_Sign();
                }
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.GetModelByProjId() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
                return null;
            }
        }
        #endregion

        #region 签到时的联系人
        /// <summary>
        /// The contact name and phone the supplier gives at check-in, on its sign-ups of the project.
        /// </summary>
        public bool UpdateContact(string proj_Id, string supply_Id, string contact_Nm, string contact_Tel)
        {
            // Updates every sign-up row of the supplier in the project, across all of its packs,
            // to the same contact name and phone. Returns true when the update reports at least
            // one row, and false when none matched or a failure was logged.
            int i = 0;
            try
            {
                if (Open(conStrxygh))
                {
                    MySqlCommand msqlCmd = new MySqlCommand("UPDATE T_4_BidTender_Sign SET Contact_Nm = @Contact_Nm, Contact_Tel = @Contact_Tel WHERE Proj_Id = @Proj_Id AND Supply_Id = @Supply_Id", conn);
                    msqlCmd.Parameters.AddWithValue("@Contact_Nm", contact_Nm);
                    msqlCmd.Parameters.AddWithValue("@Contact_Tel", contact_Tel);
                    msqlCmd.Parameters.AddWithValue("@Proj_Id", proj_Id);
                    msqlCmd.Parameters.AddWithValue("@Supply_Id", supply_Id);
                    i = msqlCmd.ExecuteNonQuery();
                    CloseConn();
                }
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.UpdateContact() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
                return false;
            }
            return i > 0;
        }
        #endregion

        #region 查询供应商签到信息
        public DataSet GetSupplyInfo(ZENROVIA.Model.T_4_Supply_Sign model)
        {
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            strSql.Append(" select * from T_4_Supply_Sign ");
            strSql.Append(" where Supply_Id = @Supply_Id");
            strSql.Append(" and Proj_Id = @Proj_Id");
            if (!string.IsNullOrEmpty(model.PACKGROUP_ID))
            {
                strSql.Append(" and PackGroup_Id = @PackGroup_Id");
            }
            //执行查询
            try
            {
                if (Open(conStrxygh))
                {
                    MySqlDataAdapter msqldta = new MySqlDataAdapter();
                    msqldta.SelectCommand = new MySqlCommand(strSql.ToString(), conn);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Supply_Id", model.SUPPLY_ID);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Id", model.PROJ_ID);
                    msqldta.SelectCommand.Parameters.AddWithValue("@PackGroup_Id", model.PACKGROUP_ID);
                    msqldta.Fill(ds);
                    CloseConn();
                }
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.GetSupplyInfo() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
                return null;
            }
            return ds;
        }
        #endregion

        #region 插入供应商签到数据
        /// <summary>
        /// Checks the supplier in on each pack id in _list by copying matching rows of
        /// T_4_BidTender_Sign into T_4_Supply_Sign, so a pack the supplier never signed up for
        /// inserts nothing instead of failing. Date, state and remarks come from the model and are
        /// the same for every pack; the packs come from the list, not from the model's
        /// PACKGROUP_ID. One connection is held across the loop with no transaction, so if a later
        /// insert throws, earlier packs stay inserted and the method returns false.
        /// </summary>
        public bool InsertSupplySign(ZENROVIA.Model.T_4_Supply_Sign model, List<string> _list)
        {
            try
            {
                int cont = 0;
                if (Open(conStrxygh))
                {
                    // Example: _list holds three pack ids and the supplier signed up on two of
                    // them. Two INSERT…SELECT statements add one row each and the third adds none,
                    // so cont ends at 2 and the method returns true. An empty list opens and
                    // closes the connection and returns false.
                    for (int i = 0; i <= _list.Count - 1; i++)
                    {
                        StringBuilder strSql = new StringBuilder();
                        strSql.Append(" insert into T_4_Supply_Sign ");
                        // A fresh GUID with hyphens removed (32 hex characters) is formatted into
                        // the SQL text as the uuid for each pack. It is built in code rather than
                        // bound as a parameter, and every row selected by that one statement
                        // receives the same value.
                        strSql.AppendFormat(" select '{0}' as uuid,Supply_Id,Proj_Id,@Sign_Date as Sign_Date ,@Sign_State as Sign_State,proj_items_id as PackGroup_Id, @Remarks as Remarks from T_4_BidTender_Sign ",
                    Guid.NewGuid().ToString().Replace("-", ""));
                        strSql.Append(" where Supply_Id = @Supply_Id");
                        strSql.Append(" and Proj_Id = @Proj_Id");
                        strSql.Append(" and proj_items_id = @Proj_Items_Id");

                        MySqlCommand cmd = new MySqlCommand(strSql.ToString(), conn);
                        cmd.Parameters.AddWithValue("@Sign_Date", model.SIGN_DATE);
                        cmd.Parameters.AddWithValue("@Sign_State", model.SIGN_STATE);
                        cmd.Parameters.AddWithValue("@Remarks", model.REMARKS);
                        cmd.Parameters.AddWithValue("@Supply_Id", model.SUPPLY_ID);
                        cmd.Parameters.AddWithValue("@Proj_Id", model.PROJ_ID);
                        // Only the pack id changes between iterations; the other five parameters
                        // repeat the model's values.
                        cmd.Parameters.AddWithValue("@Proj_Items_Id", _list[i]);
                        int rows = cmd.ExecuteNonQuery();
                        cont += rows;
                    }
                    CloseConn();
                    if (cont > 0)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.InsertSupplySign() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
                return false;
            }
        }
        #endregion

        #region 供应商开启信封查询
        /// <summary>
        /// Check-in rows joined to their sign-up (same supplier, project and pack) form the derived
        /// table a. Pack number and name come from T_4_Proj_Items, and the discount comes from
        /// T_4_BidTender_Discount matched on project, pack and Sign_Id. EncryptState is returned as
        /// an empty string; the real state is in EncryptStateInt, which is 0 when there is no
        /// discount row. Rows are ordered by PackNo, then newest check-in first. The two-argument
        /// GetBidOpenData further down returns per-pack counts instead.
        /// </summary>
        public DataSet GetBidOpenData(string _projId, string _supplyId, string _packID)
        {
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            strSql.Append(@" SELECT distinct a.*, p.PackGroup_No, p.PackGroup_Nm, '' as EncryptState, if (m.EncryptState is null,0, m.EncryptState) as EncryptStateInt, 
m.BidTender_Discount FROM(select ss.UUID, ss.Supply_Id, ss.Proj_Id, ss.Sign_Date, ss.Sign_State, s.Supply_Nm as SuppyName, ss.PackGroup_Id, s.sign_id,s.File_ID,s.Cert_No ");
            // Because of the inner join, a check-in row with no matching sign-up on the same pack
            // is dropped.
            strSql.Append(@" from T_4_Supply_Sign ss inner join T_4_BidTender_Sign s on ss.Supply_Id = s.Supply_Id and ss.Proj_Id = s.Proj_Id and ss.PackGroup_Id = s.Proj_Items_Id)  AS a ");
            strSql.Append(@" LEFT JOIN T_4_Proj_Items AS p ON a.PackGroup_Id = p.Proj_Items_Id ");
            strSql.Append(@" LEFT JOIN T_4_BidTender_Discount m ON a.Proj_Id = m.Proj_Id and a.PackGroup_Id = m.Proj_Items_Id and a.Sign_Id = m.Sign_Id where 1=1 ");
            strSql.Append(@" and a.Proj_Id = @Proj_Id ");
            strSql.Append(@" and a.Supply_Id = @Supply_Id ");

            // A non-empty _packID narrows the result to one pack; @PackGroup_Id is bound even when
            // this clause is absent.
            if (!string.IsNullOrEmpty(_packID))
            {
                strSql.Append(@"  and a.PackGroup_Id = @PackGroup_Id ");
            }
            strSql.Append("order by p.PackNo,a.Sign_Date desc");
            try
            {
                if (Open(conStrxygh))
                {
                    MySqlDataAdapter msqldta = new MySqlDataAdapter();
                    msqldta.SelectCommand = new MySqlCommand(strSql.ToString(), conn);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Id", _projId);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Supply_Id", _supplyId);
                    msqldta.SelectCommand.Parameters.AddWithValue("@PackGroup_Id", _packID);
                    msqldta.Fill(ds);
                    CloseConn();
                }
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.GetBidOpenData() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
                return null;
            }
            return ds;
        }
        #endregion

        #region 根据包ID获取数据
        /// <summary>
        /// Both filters are optional, so with both ids null or empty the query returns every row of
        /// T_4_Proj_Items. Both parameters are bound whichever clauses were appended. Returns null
        /// on failure.
        /// </summary>
        public DataSet GetPackGroupInfoByID(string _projId, string _packgroupId)
        {
            DataSet ds = new DataSet();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" Select * from T_4_Proj_Items t where 1=1 ");
            if (!string.IsNullOrEmpty(_projId))
                strSql.Append(" and t.Proj_Id = @Proj_Id");
            if (!string.IsNullOrEmpty(_packgroupId))
                strSql.Append(" and t.Proj_Items_Id = @Proj_Items_Id ");
            try
            {
                if (Open(conStrxygh))
                {
                    MySqlDataAdapter msqldta = new MySqlDataAdapter();
                    msqldta.SelectCommand = new MySqlCommand(strSql.ToString(), conn);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Id", _projId);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Items_Id", _packgroupId);
                    msqldta.Fill(ds);
                    CloseConn();
                }
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.GetPackGroupInfoByID() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
                return null;
            }
            return ds;
        }
        #endregion

        #region 获取投标供应商折扣列表
        /// <summary>
        /// As in GetProList, strWhere is spliced in verbatim as the WHERE condition, and a null
        /// value throws at Trim outside the try. Returns all columns of T_4_BidTender_Discount, or
        /// null on failure.
        /// </summary>
        public DataSet GetDisCountList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            strSql.Append(@"select * FROM T_4_BidTender_Discount");
            //查询条件
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            //执行查询
            try
            {
                if (Open(conStrxygh))
                {
                    MySqlDataAdapter msqldta = new MySqlDataAdapter();
                    msqldta.SelectCommand = new MySqlCommand(strSql.ToString(), conn);
                    msqldta.Fill(ds);
                    CloseConn();
                }
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.GetDisCountList() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
                return null;
            }
            return ds;
        }
        #endregion

        #region 更新折扣数据
        /// <summary>
        /// Stores the submitted discount, sets EncryptState to '2' and records updateTime as
        /// BidTender_Encrypt_Time. '2' is the value the counting queries below treat as decrypted.
        /// Each id narrows the update only when it is non-empty.
        /// </summary>
        public bool UpdateBidTenderDiscount(string proj_Id, string proj_Items_Id, string discount_Info_Id, DateTime updateTime, string bidTender_Discount)
        {
            StringBuilder strSql = new StringBuilder();
            int i = 0;
            strSql.Append(@"UPDATE T_4_BidTender_Discount SET BidTender_Discount = @BidTender_Discount,EncryptState='2',BidTender_Encrypt_Time = @BidTender_Encrypt_Time ");
            // If proj_Id, proj_Items_Id and discount_Info_Id are all null or empty, the WHERE
            // stays "1 = 1" and every row of T_4_BidTender_Discount is updated.
            strSql.Append(" WHERE 1 = 1 ");
            if (!string.IsNullOrEmpty(proj_Id))
                strSql.Append("AND Proj_Id = @Proj_Id ");
            if (!string.IsNullOrEmpty(proj_Items_Id))
                strSql.Append("AND Proj_Items_Id = @Proj_Items_Id ");
            if (!string.IsNullOrEmpty(discount_Info_Id))
                strSql.Append("AND Discount_Info_Id = @Discount_Info_Id ");
            //执行查询
            try
            {
                if (Open(conStrxygh))
                {
                    MySqlCommand msqlCmd = new MySqlCommand(strSql.ToString(), conn);
                    msqlCmd.Parameters.AddWithValue("@BidTender_Discount", bidTender_Discount);
                    msqlCmd.Parameters.AddWithValue("@BidTender_Encrypt_Time", updateTime);
                    msqlCmd.Parameters.AddWithValue("@Proj_Id", proj_Id);
                    msqlCmd.Parameters.AddWithValue("@Proj_Items_Id", proj_Items_Id);
                    msqlCmd.Parameters.AddWithValue("@Discount_Info_Id", discount_Info_Id);
                    i = msqlCmd.ExecuteNonQuery();
                    CloseConn();
                }
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.UpdateBidTenderDiscount() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
                return false;
            }
            // True when at least one row was updated; false when nothing matched or a failure was
            // logged.
            return i > 0;
        }
        #endregion

        #region DataRow转换为对象
        /// <summary>
        /// Copies the sign-up columns selected by GetModelByProjId into a model. A DataRow returns
        /// DBNull, not null, for a database null, and DBNull.ToString gives "", so the null checks
        /// always pass and null columns become empty strings. A column missing from the table
        /// throws ArgumentException instead. DataTable column lookup ignores case, which lets
        /// "QUA_FILE_ID" match the selected column. A null row yields an empty model.
        /// </summary>
        public T_4_BidTender_Sign DataRowToModel(DataRow row)
        {
            T_4_BidTender_Sign model = new T_4_BidTender_Sign();
            if (row != null)
            {
                if (row["UUID"] != null)
                {
                    model.UUID = row["UUID"].ToString();
                }
                if (row["Sign_Id"] != null)
                {
                    model.Sign_Id = row["Sign_Id"].ToString();
                }
                if (row["Proj_Id"] != null)
                {
                    model.Proj_Id = row["Proj_Id"].ToString();
                }
                // Sign_Date is the only typed field. An empty value leaves it at its default;
                // otherwise DateTime.Parse uses the current culture and throws FormatException on
                // text it cannot read, which is not caught here.
                if (row["Sign_Date"] != null && row["Sign_Date"].ToString() != "")
                {
                    model.Sign_Date = DateTime.Parse(row["Sign_Date"].ToString());
                }
                if (row["Supply_Id"] != null)
                {
                    model.Supply_Id = row["Supply_Id"].ToString();
                }
                if (row["Supply_Nm"] != null)
                {
                    model.Supply_Nm = row["Supply_Nm"].ToString();
                }
                if (row["If_Original"] != null)
                {
                    model.If_Original = row["If_Original"].ToString();
                }
                if (row["Proj_Items_Id"] != null)
                {
                    model.Proj_Items_Id = row["Proj_Items_Id"].ToString();
                }
                if (row["Item_No"] != null)
                {
                    model.Item_No = row["Item_No"].ToString();
                }
                if (row["BidTender_Brand_Nm"] != null)
                {
                    model.BidTender_Brand_Nm = row["BidTender_Brand_Nm"].ToString();
                }
                if (row["BidTender_Brand_Id"] != null)
                {
                    model.BidTender_Brand_Id = row["BidTender_Brand_Id"].ToString();
                }
                if (row["Contact_Nm"] != null)
                {
                    model.Contact_Nm = row["Contact_Nm"].ToString();
                }
                if (row["Contact_Tel"] != null)
                {
                    model.Contact_Tel = row["Contact_Tel"].ToString();
                }
                if (row["BidTender_State"] != null)
                {
                    model.BidTender_State = row["BidTender_State"].ToString();
                }
                if (row["File_ID"] != null)
                {
                    model.File_ID = row["File_ID"].ToString();
                }
                if (row["QUA_FILE_ID"] != null)
                {
                    model.Qua_File_Id = row["QUA_FILE_ID"].ToString();
                }
            }
            return model;
        }
        #endregion

        #region 根据项目Id查询项目记录
        /// <summary>
        /// Always restricted to Proj_State '40'. When _proj_id trims to empty, the Proj_Id clause
        /// is omitted and every project in that state is returned. A null _proj_id throws at Trim
        /// before the try. Returns null on failure.
        /// </summary>
        public DataSet GetProByID(string _proj_id)
        {
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            strSql.Append(@"select * FROM T_4_Proj_Info where 1=1 and  Proj_State = '40'");
            if (!string.IsNullOrEmpty(_proj_id.Trim()))
            {
                strSql.Append(" and Proj_Id = @Proj_Id");
            }
            //执行查询
            try
            {
                if (Open(conStrxygh))
                {
                    MySqlDataAdapter msqldta = new MySqlDataAdapter();
                    msqldta.SelectCommand = new MySqlCommand(strSql.ToString(), conn);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Id", _proj_id);
                    msqldta.Fill(ds);
                    CloseConn();
                }
                return ds;
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.GetProByID() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
                return null;
            }
        }
        #endregion

        #region 获取标包列表数据
        /// <summary>
        /// 根据投标方获取项目下所有可以投标的标包名称
        /// </summary>
        public DataSet GetPackList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            strSql.Append(@"select Proj_Items_Id,PackGroup_Nm ");
            strSql.Append(" FROM T_4_Proj_Items ");
            //查询条件
            if (strWhere.Trim() != "")
            {
                // strWhere is the complete condition appended after "where". Only pack id and name
                // come back, ordered by PackNo, and an empty condition returns the packs of every
                // project.
                strSql.Append(" where " + strWhere);
            }
            //排序
            strSql.Append(" order by  PackNo");
            //执行查询
            try
            {
                if (Open(conStrxygh))
                {
                    MySqlDataAdapter msqldta = new MySqlDataAdapter();
                    msqldta.SelectCommand = new MySqlCommand(strSql.ToString(), conn);
                    msqldta.Fill(ds);
                    CloseConn();
                }
                return ds;
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.GetPackList() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
                return null;
            }
        }
        #endregion

        #region 根据不同条件获取包
        public DataSet GetPackByCondition(string _projId, string _tPackCondition)
        {
            DataSet ds = new DataSet();
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" Select * from T_4_Proj_Items ");
            strSql.Append(" Where 1=1 ");
            if (!string.IsNullOrEmpty(_projId)) strSql.Append(" And Proj_Id = @Proj_Id");
            if (!string.IsNullOrEmpty(_tPackCondition)) strSql.Append(" And Proj_Items_Id in " + _tPackCondition ?? "");
            strSql.Append(" order by PackNo asc");
            try
            {
                if (Open(conStrxygh))
                {
                    MySqlDataAdapter msqldta = new MySqlDataAdapter();
                    msqldta.SelectCommand = new MySqlCommand(strSql.ToString(), conn);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Id", _projId);
                    msqldta.Fill(ds);
                    CloseConn();
                }
                return ds;
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.GetPackList() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
                return null;
            }
        }
        #endregion

        #region 获取供应商的投标信息
        /// <summary>
        /// 根据项目ID获取供应商的投标信息
        /// 1.供应商的投标品牌
        /// 2.供应商的投标包号
        /// 3.供应商投标标的号
        /// 4.供应商投标折扣
        /// </summary>
        public DataSet GetDiscountInfo(string ProjectID, string ProItemsId, string DiscountInfoId, string _sche_id)
        {
            // Lists the project's discount bids with supplier, brand, pack and the price band of
            // the scheme given by _sche_id. Packs with Pack_State '16' are excluded, while
            // discounts with no pack record are kept by the "is null" branch. RowNum is the
            // constant 1 on every row.
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            strSql.Append(" select 1 as RowNum, b.proj_id,p.Proj_Nm,p.BidOpen_Begin_Date,p.BidOpen_Addr,c.Supply_Nm,b.Discount_Info_Id,c.BidTender_Brand_Nm, ");
            strSql.Append(" b.Item_No,b.BidTender_Discount,d.PackGroup_Nm,b.Proj_Items_Id,b.Price_Level_Id,f.Price_Lower,f.Price_Upper,b.EncryptState,d.PackNo,c.Supply_Id ");
            strSql.Append(" from T_4_BidTender_Discount as b ");
            strSql.Append(" left join T_4_proj_Info p on b.proj_id = p.proj_id ");
            strSql.Append(" left join T_4_BidTender_Sign as c on b.proj_id = c.proj_id and b.sign_id = c.sign_id ");
            strSql.Append(" left join T_4_Proj_Items d on b.Proj_Items_Id = d.Proj_Items_Id and b.proj_id = d.proj_id ");
            // The Sche_Id filter sits inside the left-joined subquery, so a discount whose price
            // level has no band in that scheme is kept with null Price_Lower and Price_Upper
            // instead of being removed.
            strSql.Append(" left join (select * from T_4_Sche_Price_Level where Sche_Id = @Sche_Id) as f on f.Price_Level_Id = b.Price_Level_Id ");
            strSql.Append(" where b.Proj_Id = @Proj_Id ");
            strSql.Append(" and(d.Pack_State <> '16' or d.Pack_State is null) ");
            // ProItemsId is spliced in after "in", like GetPackByCondition's condition, and must
            // be a parenthesized list. An empty string skips the filter; a null value throws at
            // Length before the try.
            if (ProItemsId.Length > 0)
            {
                strSql.Append(" and b.Proj_Items_Id in " + ProItemsId ?? "");
            }
            // A non-empty DiscountInfoId narrows the result to one discount; a null value throws
            // here before the try as well.
            if (DiscountInfoId.Length > 0)
            {
                strSql.Append(" and b.Discount_Info_Id = @Discount_Info_Id");
            }
            // Ordered by pack number, then by discount within each pack.
            strSql.Append(" order by d.PackNo,b.BidTender_Discount");
            //执行查询
            try
            {
                if (Open(conStrxygh))
                {
                    MySqlDataAdapter msqldta = new MySqlDataAdapter();
                    msqldta.SelectCommand = new MySqlCommand(strSql.ToString(), conn);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Sche_Id", _sche_id);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Id", ProjectID);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Discount_Info_Id", DiscountInfoId);
                    msqldta.Fill(ds);
                    CloseConn();
                }
                return ds;
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.GetDiscountInfo() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
                return null;
            }
        }
        #endregion

        #region 插入项目场次日期model
        /// <summary>
        /// Inserts one t_4_proj_set row with the caller's UUID. Exceptions are logged and reported
        /// as false; no path returns null.
        /// </summary>
        public bool InsertProSet(ProSetModel model)
        {
            StringBuilder strSql = new StringBuilder();
            bool i = false;
            strSql.Append(" insert into t_4_proj_set (UUID,proj_id,BeginSignDate,EndSignDate,BeginBidOpenDate,EndBidOpenDate) VALUES ");
            strSql.Append(" (@UUID,@Proj_Id,@BeginSignDate,@EndSignDate,@BeginBidOpenDate,@EndBidOpenDate )");
            try
            {
                if (Open(conStrxygh))
                {
                    MySqlCommand msqlCmd = new MySqlCommand(strSql.ToString(), conn);
                    msqlCmd.Parameters.AddWithValue("@UUID", model.UUID);
                    msqlCmd.Parameters.AddWithValue("@Proj_Id", model.Proj_ID);
                    msqlCmd.Parameters.AddWithValue("@BeginSignDate", model.BeginSignDate);
                    msqlCmd.Parameters.AddWithValue("@EndSignDate", model.EndSignDate);
                    msqlCmd.Parameters.AddWithValue("@BeginBidOpenDate", model.BeginBidOpenDate);
                    msqlCmd.Parameters.AddWithValue("@EndBidOpenDate", model.EndBidOpenDate);
                    int rows = msqlCmd.ExecuteNonQuery();
                    i = rows > 0;
                    CloseConn();
                }
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.InsertProSet() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
            }
            return i;
        }
        #endregion

        #region 查询场次的信息的日期数据
        /// <summary>
        /// Returns the same rows as GetProjSet. On failure the DataSet is still returned and may
        /// have no tables, so callers should check Tables.Count before indexing Tables[0].
        /// </summary>
        public DataSet SelectProSet(string _projID)
        {
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            strSql.Append(" select t.* from t_4_proj_set t where 1=1 ");
            strSql.Append(" and t.proj_id = @Proj_Id ");
            try
            {
                if (Open(conStrxygh))
                {
                    MySqlDataAdapter msqldta = new MySqlDataAdapter();
                    msqldta.SelectCommand = new MySqlCommand(strSql.ToString(), conn);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Id", _projID);
                    msqldta.Fill(ds);
                    CloseConn();
                }
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.SelectProSet() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
            }
            return ds;
        }
        #endregion

        #region 更新项目场次会议日期
        /// <summary>
        /// 更新项目场次会议日期
        /// </summary>
        public bool UpdateProSet(ProSetModel model)
        {
            // Overwrites all four dates on every t_4_proj_set row of the project. Returns false
            // when the project has no row yet, so the row must first be created with InsertProSet.
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            bool i = false;
            strSql.Append(" update t_4_proj_set set BeginSignDate = @BeginSignDate,EndSignDate = @EndSignDate,BeginBidOpenDate = @BeginBidOpenDate,EndBidOpenDate = @EndBidOpenDate ");
            strSql.Append(" where 1=1 and proj_id = @Proj_Id ");
            try
            {
                if (Open(conStrxygh))
                {
                    MySqlCommand msqlCmd = new MySqlCommand(strSql.ToString(), conn);
                    msqlCmd.Parameters.AddWithValue("@BeginSignDate", model.BeginSignDate);
                    msqlCmd.Parameters.AddWithValue("@EndSignDate", model.EndSignDate);
                    msqlCmd.Parameters.AddWithValue("@BeginBidOpenDate", model.BeginBidOpenDate);
                    msqlCmd.Parameters.AddWithValue("@EndBidOpenDate", model.EndBidOpenDate);
                    msqlCmd.Parameters.AddWithValue("@Proj_Id", model.Proj_ID);
                    int rows = msqlCmd.ExecuteNonQuery();
                    i = rows > 0;
                    CloseConn();
                }
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.UpdateProSet() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
            }
            return i;
        }
        #endregion

        #region 大屏数据
        /// <summary>
        /// 大屏数据
        /// </summary>
        /// <param name="_projID">项目Id</param>
        public DataSet GetSignData(string _projID, int type)
        {
            //type:0全部、1已签到、2未签到
            DataSet ds = new DataSet();
            // Fills three tables in one DataSet. "ds0" has one row per supplier signed up for the
            // project, "ds1" one row per supplier with any check-in row, and "ds2" one row per
            // listed supplier with its name and a check-in label. Their row counts give totals;
            // e.g. 8 rows in ds0 and 5 in ds1 mean 5 of 8 suppliers checked in.
            string[] arrSql = new string[3];
            arrSql[0] = " select t.Supply_Id  from t_4_bidtender_sign t where 1=1 and t.Proj_Id = @Proj_Id GROUP BY t.Supply_Id "; //招标数
            arrSql[1] = " select t.Supply_Id from t_4_supply_sign t where 1=1 and t.Proj_Id = @Proj_Id GROUP BY t.Supply_Id ";           //签到数
            // The label is "已签到" only when the highest Sign_State among the supplier's joined
            // check-in rows is '01'; a supplier with no check-in row gets "未签到". rowNum is always
            // 1.
            arrSql[2] = " select MAX(1) as rowNum,MAX(t.Supply_Nm) as Supply_Nm,IF(MAX(t1.Sign_State) ='01','已签到','未签到') as Sign_State ";
            arrSql[2] += " from t_4_bidtender_sign t LEFT JOIN  t_4_supply_sign t1 on t1.Proj_Id = t.Proj_Id and t1.Supply_Id = t.Supply_Id ";
            arrSql[2] += " where 1=1 and t.Proj_Id = @Proj_Id  ";
            // type 0 keeps all suppliers, type 1 keeps joined rows whose state is '01', and type 2
            // keeps rows with a null state, including suppliers with no check-in at all. Any other
            // type appends no GROUP BY, so the aggregates collapse the whole project into a single
            // row.
            if (type == 0)
            {
                arrSql[2] += " GROUP BY t.Supply_Id ";
            }
            if (type == 1)
            {
                arrSql[2] += " and t1.Sign_State = '01' ";       //签到数
                arrSql[2] += " GROUP BY t.Supply_Id ";
            }
            else if (type == 2)
            {
                arrSql[2] += " and t1.Sign_State is null ";      //未签到数
                arrSql[2] += " GROUP BY t.Supply_Id ";
            }
            try
            {
                if (Open(conStrxygh))
                {
                    MySqlDataAdapter msqldta = new MySqlDataAdapter();
                    msqldta.SelectCommand = new MySqlCommand(arrSql[0], conn);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Id", _projID);
                    // Each Fill targets its own named table, so the second and third results do
                    // not merge into the first.
                    msqldta.Fill(ds, "ds0");

                    msqldta.SelectCommand = new MySqlCommand(arrSql[1], conn);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Id", _projID);
                    msqldta.Fill(ds, "ds1");

                    msqldta.SelectCommand = new MySqlCommand(arrSql[2], conn);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Id", _projID);
                    msqldta.Fill(ds, "ds2");
                    // If any Fill fails, the exception is logged and the returned DataSet may hold
                    // only the tables filled before it, so callers should look tables up by name.
                    CloseConn();
                }
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.GetData() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
            }
            return ds;
        }

        /// <summary>
        /// 查询标包解密情况统计
        /// </summary>
        /// <param name="_projID">项目Id</param>
        /// <param name="_packID">标包Id</param>
        public DataSet GetBidOpenData(string _projID, string _packID)
        {
            // One row per pack that has sign-ups in the project. BidTenderNum counts sign-up rows,
            // DecryptNum counts discount rows with EncryptState '2', and EnDecryptNum counts
            // discount rows whose state is null. Example: a pack with 4 sign-ups, 3 decrypted
            // discounts and 1 null discount gives 4, 3, 1. A pack with nothing decrypted gets null
            // in DecryptNum, not 0, because of the left join. Discount rows in any other state are
            // counted in neither column.
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            strSql.Append(" select 1 as rowNum,tempa.Proj_Items_Id,tempa.PackGroup_Nm,tempa.BidTenderNum,tempb.DecryptNum,tempc.EnDecryptNum from ");
            strSql.Append(" (select a.Proj_Items_Id, MAX(b.PackGroup_Nm) as PackGroup_Nm, COUNT(a.Proj_Items_Id) as BidTenderNum from t_4_bidtender_sign a ");
            strSql.Append(" left join T_4_Proj_Items b on a.Proj_Id = b.Proj_Id and a.Proj_Items_Id = b.Proj_Items_Id ");
            strSql.Append(" where 1 = 1 and a.Proj_Id = @Proj_Id GROUP BY a.Proj_Items_Id ORDER BY b.PackGroup_No) tempa ");
            strSql.Append(" LEFT JOIN (select a.Proj_Items_Id,MAX(b.PackGroup_Nm) as PackGroup_Nm,COUNT(a.Proj_Items_Id) as DecryptNum from t_4_bidtender_discount a ");
            strSql.Append(" left join T_4_Proj_Items b on a.Proj_Id = b.Proj_Id and a.Proj_Items_Id = b.Proj_Items_Id ");
            strSql.Append(" where 1 = 1 and a.Proj_Id = @Proj_Id and a.EncryptState = '2' GROUP BY a.Proj_Items_Id) tempb on tempa.Proj_Items_Id = tempb.Proj_Items_Id ");
            strSql.Append(" LEFT JOIN (select a.Proj_Items_Id, MAX(b.PackGroup_Nm) as PackGroup_Nm,COUNT(a.Proj_Items_Id) as EnDecryptNum from t_4_bidtender_discount a  ");
            strSql.Append(" left join T_4_Proj_Items b on a.Proj_Id = b.Proj_Id and a.Proj_Items_Id = b.Proj_Items_Id   ");
            // Only a null state counts as still encrypted in this subquery.
            strSql.Append(" where 1 = 1 and a.Proj_Id = @Proj_Id and a.EncryptState is null GROUP BY a.Proj_Items_Id) tempc on tempa.Proj_Items_Id = tempc.Proj_Items_Id ");
            strSql.Append(" where 1 = 1  ");
            // A non-empty _packID narrows the result to one pack row; the parameter is bound
            // either way.
            if (!string.IsNullOrEmpty(_packID))
            {
                strSql.Append(" and tempa.Proj_Items_Id = @Proj_Items_Id ");
            }
            try
            {
                if (Open(conStrxygh))
                {
                    MySqlDataAdapter msqldta = new MySqlDataAdapter();
                    msqldta.SelectCommand = new MySqlCommand(strSql.ToString(), conn);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Id", _projID);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Items_Id", _packID);
                    msqldta.Fill(ds);
                    CloseConn();
                }
                return ds;
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.GetBidOpenData() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
                return null;
            }
        }

        /// <summary>
        /// 查询质疑信息
        /// </summary>
        public bool isExistQues(SupReQuestion sq)
        {
            // True when any question row exists for the project, pack and supplier. A failure is
            // logged and also reads as false. The three-column key is the same one UpdateQues uses
            // in its WHERE.
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            bool isResult = false;
            strSql.Append("select * from t_4_sup_requstion t where 1=1 ");
            strSql.Append(" and t.proj_id = @Proj_Id  and t.packgroup_id = @Packgroup_Id and t.supply_id = @Supply_Id");
            try
            {
                if (Open(conStrxygh))
                {
                    MySqlDataAdapter msqldta = new MySqlDataAdapter();
                    msqldta.SelectCommand = new MySqlCommand(strSql.ToString(), conn);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Id", sq.Proj_ID);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Packgroup_Id", sq.Packgroup_ID);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Supply_Id", sq.Supply_ID);
                    msqldta.Fill(ds);
                    CloseConn();
                    // The row count is read after the connection is closed, because the DataSet is
                    // already filled in memory.
                    isResult = ds.Tables[0].Rows.Count > 0;
                }
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.isExistQues() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
            }
            return isResult;
        }

        /// <summary>
        /// 查询质疑信息
        /// </summary>
        public DataSet SelectQues(string _proj_id, string _packid, string _supid)
        {
            // Same filter as isExistQues, but returns the rows. On failure the DataSet comes back
            // without tables.
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            strSql.Append(" select * from t_4_sup_requstion t where 1=1 ");
            strSql.Append(" and t.proj_id = @Proj_Id  and t.packgroup_id = @Packgroup_Id and t.supply_id = @Supply_Id");
            try
            {
                if (Open(conStrxygh))
                {
                    MySqlDataAdapter msqldta = new MySqlDataAdapter();
                    msqldta.SelectCommand = new MySqlCommand(strSql.ToString(), conn);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Id", _proj_id);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Packgroup_Id", _packid);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Supply_Id", _supid);
                    msqldta.Fill(ds);
                    CloseConn();

                }
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.isExistQues() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
            }
            return ds;
        }

        /// <summary>
        /// 插入供应商质疑信息
        /// </summary>
        public bool InsertQues(SupReQuestion sq)
        {
            // Inserts one question with the caller's UUID. All nine values are bound parameters,
            // so content and picture text go in without escaping. Returns true when a row was
            // inserted, and false on a logged failure.
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            bool isResult = false;
            strSql.Append(" insert into t_4_sup_requstion (uuid,proj_id,packgroup_id,supply_id,content,picture,create_time,question_type,telphone) values ( ");
            strSql.Append(" @UUID,@Proj_Id,@Packgroup_Id,@Supply_Id,@Content,@Picture,@Create_Time,@Question_Type,@TelPhone )");
            try
            {
                if (Open(conStrxygh))
                {
                    MySqlCommand msqlCmd = new MySqlCommand(strSql.ToString(), conn);
                    msqlCmd.Parameters.AddWithValue("@UUID", sq.UUID);
                    msqlCmd.Parameters.AddWithValue("@Proj_Id", sq.Proj_ID);
                    msqlCmd.Parameters.AddWithValue("@Packgroup_Id", sq.Packgroup_ID);
                    msqlCmd.Parameters.AddWithValue("@Supply_Id", sq.Supply_ID);
                    msqlCmd.Parameters.AddWithValue("@Content", sq.Content);
                    msqlCmd.Parameters.AddWithValue("@Picture", sq.Picture);
                    msqlCmd.Parameters.AddWithValue("@Create_Time", sq.Create_Time);
                    msqlCmd.Parameters.AddWithValue("@Question_Type", sq.Question_Type);
                    msqlCmd.Parameters.AddWithValue("@TelPhone", sq.TelPhone);
                    int rows = msqlCmd.ExecuteNonQuery();
                    CloseConn();
                    isResult = rows > 0;
                }
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.InsertQues() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
            }
            return isResult;
        }

        /// <summary>
        /// 更新质疑信息
        /// </summary>
        public bool UpdateQues(SupReQuestion sq)
        {
            // Rewrites content, phone and create_time on every question that matches project, pack
            // and supplier; picture and question_type keep their stored values. Returns false when
            // no row matches or on failure.
            StringBuilder strSql = new StringBuilder();
            bool isResult = false;
            strSql.Append("update t_4_sup_requstion set content = @Content,telphone = @TelPhone,create_time = @Create_Time");
            strSql.Append(" where 1=1 and proj_id = @Proj_Id and packgroup_id = @Packgroup_Id and supply_id = @Supply_Id ");
            try
            {
                if (Open(conStrxygh))
                {
                    MySqlCommand msqlCmd = new MySqlCommand(strSql.ToString(), conn);
                    msqlCmd.Parameters.AddWithValue("@Content", sq.Content);
                    msqlCmd.Parameters.AddWithValue("@TelPhone", sq.TelPhone);
                    msqlCmd.Parameters.AddWithValue("@Create_Time", sq.Create_Time);
                    msqlCmd.Parameters.AddWithValue("@Proj_Id", sq.Proj_ID);
                    msqlCmd.Parameters.AddWithValue("@Packgroup_Id", sq.Packgroup_ID);
                    msqlCmd.Parameters.AddWithValue("@Supply_Id", sq.Supply_ID);
                    int rows = msqlCmd.ExecuteNonQuery();
                    CloseConn();
                    isResult = rows > 0;
                }
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.UpdateQues() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
            }
            return isResult;
        }

        /// <summary>
        /// 查询投标供应商详细信息
        /// </summary>
        public DataSet GetTenderData(string _proj_id, string condition)
        {
            // One row per supplier in the project, with its number of sign-up rows as TenderNum;
            // e.g. a supplier signed up on three packs gives 3.
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            strSql.Append(" select 1 as rowNum,t.Supply_Id,MAX(t.Supply_Nm) as Supply_Nm,COUNT(t.Supply_Id) as TenderNum ");
            strSql.Append(" from t_4_bidtender_sign t where 1 = 1 ");
            strSql.Append(" and t.Proj_Id = @Proj_Id ");
            if (!string.IsNullOrEmpty(condition))
            {
                // condition is inserted raw between the project filter and GROUP BY. It must begin
                // with its own " and " and be valid SQL over alias t.
                strSql.Append(condition);
            }
            strSql.Append(" GROUP BY t.Supply_Id ");
            try
            {
                if (Open(conStrxygh))
                {
                    MySqlDataAdapter msqldta = new MySqlDataAdapter();
                    msqldta.SelectCommand = new MySqlCommand(strSql.ToString(), conn);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Id", _proj_id);
                    msqldta.Fill(ds);
                    CloseConn();
                }
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.GetTenderData() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
            }
            return ds;
        }

        /// <summary>
        /// 获取供应商投标明细
        /// </summary>
        /// <param name="_projID">项目Id</param>
        /// <param name="_supID">供应商Id</param>
        public DataSet GetDetailData(string _projID, string _supID)
        {
            // Lists one supplier's discount rows in a project, found by joining each discount to
            // its sign-up on project, pack and Sign_Id. Because t2.Supply_Id is tested in the
            // WHERE, discounts with no matching sign-up are dropped. EncryptState is labelled
            // "已解密" for '2' and "未解密" for anything else, null included.
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            strSql.Append(" select 1 as rowNum, t1.PackGroup_No,t1.PackGroup_Nm,t.BidTender_Discount,if(t.EncryptState ='2','已解密','未解密') as EncryptState ");
            strSql.Append(" from t_4_bidtender_discount t ");
            strSql.Append(" LEFT JOIN t_4_proj_items t1 on t.Proj_Id = t1.Proj_Id and t.Proj_Items_Id = t1.Proj_Items_Id ");
            strSql.Append(" LEFT JOIN t_4_bidtender_sign t2 on t.Proj_Id = t2.Proj_Id and t.Proj_Items_Id = t2.Proj_Items_Id and t.Sign_Id = t2.Sign_Id ");
            strSql.Append(" where 1 = 1 ");
            strSql.Append(" and t.Proj_Id = @Proj_Id ");
            strSql.Append(" and t2.Supply_Id = @Supply_Id ");
            strSql.Append(" ORDER BY t1.PackNo ");

            try
            {
                if (Open(conStrxygh))
                {
                    MySqlDataAdapter msqldta = new MySqlDataAdapter();
                    msqldta.SelectCommand = new MySqlCommand(strSql.ToString(), conn);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Id", _projID);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Supply_Id", _supID);
                    msqldta.Fill(ds);
                    CloseConn();
                }
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.GetDetailData() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
            }
            return ds;
        }

        /// <summary>
        /// 查询质疑信息
        /// </summary>
        /// <param name="_projID">项目Id</param>
        public DataSet GetQuesData(string _projID)
        {
            // All questions of a project with supplier name and pack, ordered by supplier id and
            // pack number. Questions with no matching sign-up or pack still appear, with null
            // names.
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            strSql.Append(" select 1 as rowNum,t1.Supply_Nm,t2.PackGroup_No,t2.PackGroup_Nm,t.telphone,t.content ");
            strSql.Append(" from t_4_sup_requstion t ");
            strSql.Append(" LEFT JOIN t_4_bidtender_sign t1 on t.proj_id = t1.Proj_Id and t.packgroup_id = t1.Proj_Items_Id and t.supply_id = t1.Supply_Id ");
            strSql.Append(" LEFT JOIN t_4_proj_items t2 on t.proj_id = t2.Proj_Id and t.packgroup_id = t2.Proj_Items_Id ");
            strSql.Append(" where 1 = 1 ");
            strSql.Append(" and t.proj_id = @Proj_Id ");
            strSql.Append(" ORDER BY t.supply_id,t2.PackNo ");

            try
            {
                if (Open(conStrxygh))
                {
                    MySqlDataAdapter msqldta = new MySqlDataAdapter();
                    msqldta.SelectCommand = new MySqlCommand(strSql.ToString(), conn);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Id", _projID);
                    msqldta.Fill(ds);
                    CloseConn();
                }
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.GetQuesData() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
            }
            return ds;
        }

        /// <summary>
        /// Counts sign-up rows per pack of the project; e.g. 6 suppliers on one pack give
        /// BidPackCount 6. Grouping uses pack columns from the left-joined T_4_Proj_Items, so
        /// sign-ups whose pack row is missing are grouped together under null pack fields. The
        /// DataSet is returned even on failure.
        /// </summary>
        public DataSet GetBidPackData(string _projID)
        {
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            strSql.Append(" select  1 as rowNum, tt.Proj_Items_Id,tt.PackGroup_Nm,tt.PackGroup_No,COUNT(t.Proj_Items_Id) as BidPackCount  ");
            strSql.Append(" from t_4_bidtender_sign t  ");
            strSql.Append(" LEFT JOIN t_4_proj_items tt on t.Proj_Id = tt.Proj_Id and t.Proj_Items_Id  = tt.Proj_Items_Id ");
            strSql.Append(" where 1 = 1 ");
            strSql.Append(" and t.proj_id = @Proj_Id ");
            strSql.Append(" GROUP BY tt.Proj_Items_Id,tt.PackGroup_Nm,tt.PackGroup_No ");
            strSql.Append(" ORDER BY tt.PackNo ");

            try
            {
                if (Open(conStrxygh))
                {
                    MySqlDataAdapter msqldta = new MySqlDataAdapter();
                    msqldta.SelectCommand = new MySqlCommand(strSql.ToString(), conn);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Id", _projID);
                    msqldta.Fill(ds);
                    CloseConn();
                }
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.GetBidPackData() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
            }
            return ds;
        }

        /// <summary>
        /// 查询标包投标明细
        /// </summary>
        public DataSet GetPackTenderDetailData(string _projID, string _packid)
        {
            // Each sign-up on the given pack, with the supplier name and the EncryptState of its
            // discount row; sign-ups with no discount row show null.
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            strSql.Append(" select 1 as rowNum,t.Supply_Nm,tt.EncryptState from t_4_bidtender_sign t   ");
            strSql.Append(" LEFT JOIN t_4_bidtender_discount tt on t.Proj_Id = tt.Proj_Id and t.Proj_Items_Id = tt.Proj_Items_Id ");
            strSql.Append(" and t.Sign_Id = tt.Sign_Id ");
            strSql.Append(" where 1 = 1 ");
            strSql.Append(" and t.proj_id = @Proj_Id ");
            strSql.Append(" and t.Proj_Items_Id = @Proj_Items_Id ");

            try
            {
                if (Open(conStrxygh))
                {
                    MySqlDataAdapter msqldta = new MySqlDataAdapter();
                    msqldta.SelectCommand = new MySqlCommand(strSql.ToString(), conn);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Id", _projID);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Items_Id", _packid);
                    msqldta.Fill(ds);
                    CloseConn();
                }
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.GetPackTenderDetailData() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
            }
            return ds;
        }

        /// <summary>
        /// Counts the project's discount rows whose EncryptState is not '2', nulls included, and
        /// returns true when that count is above zero, so true means at least one bid is not yet
        /// decrypted. Example: 5 rows, 4 at '2' and 1 null, give a count of 1 and true; all 5 at
        /// '2' give 0 and false. Any failure also returns false.
        /// </summary>
        public bool isAllEncrypt(string _projID)
        {
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            bool IsResult = false;
            strSql.Append(" select count(1) as EncryptNm from t_4_bidtender_discount t where 1=1 ");
            // The OR is needed because "<> '2'" is never true for NULL in SQL; without it, rows
            // with a null state would not be counted.
            strSql.Append(" and (t.EncryptState <> '2' or t.EncryptState is NULL) ");
            strSql.Append(" and t.proj_id = @Proj_Id ");

            try
            {
                if (Open(conStrxygh))
                {
                    MySqlDataAdapter msqldta = new MySqlDataAdapter();
                    msqldta.SelectCommand = new MySqlCommand(strSql.ToString(), conn);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Id", _projID);
                    msqldta.Fill(ds);
                    CloseConn();
                }
                // COUNT returns exactly one row, so Rows[0] exists whenever the query has run.
                IsResult = Convert.ToInt32(ds.Tables[0].Rows[0]["EncryptNm"].ToString()) > 0;
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.isAllEncrypt() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
            }
            return IsResult;
        }

        /// <summary>
        /// 根据供应商ID，标包Id，折扣ID查询项次折扣信息
        /// </summary>
        public DataSet GetOnlineItemsData(string projId, string supId, string packId, string discountId)
        {
            // Every filter is optional, so with all four arguments empty the whole
            // T_4_Online_Items table is returned. The DataSet is always returned, with no tables
            // if the query failed.
            DataSet ds = new DataSet();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT * FROM T_4_Online_Items WHERE 1=1 ");
            if (!string.IsNullOrEmpty(projId))
                strSql.Append("AND Proj_Id = @Proj_Id ");
            if (!string.IsNullOrEmpty(packId))
                strSql.Append("AND Proj_Items_Id = @Proj_Items_Id ");
            if (!string.IsNullOrEmpty(supId))
                strSql.Append("AND Supply_Id = @Supply_Id ");
            if (!string.IsNullOrEmpty(discountId))
                strSql.Append("AND Discount_Info_Id = @Discount_Info_Id ");
            try
            {
                if (Open(conStrxygh))
                {
                    MySqlDataAdapter msqldta = new MySqlDataAdapter();
                    msqldta.SelectCommand = new MySqlCommand(strSql.ToString(), conn);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Id", projId);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Items_Id", packId);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Supply_Id", supId);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Discount_Info_Id", discountId);
                    msqldta.Fill(ds);
                    CloseConn();
                }
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.GetOnlineItemsData() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
            }
            return ds;
        }
        #endregion

        //Base64解密
        private static string BaseStr(string _basestr)
        {
            // Static because a field initializer can only call static members, and conStrxygh is
            // initialized through it. The bytes are decoded with Encoding.Default, the platform's
            // default encoding, so non-ASCII text depends on the machine. Invalid Base64 throws
            // FormatException, which is not caught.
            string result = string.Empty;
            byte[] textAsBytes = Convert.FromBase64String(_basestr);
            result = Encoding.Default.GetString(textAsBytes);
            return result;

        }
        //更新状态
        public bool UpdateProjState(IList<string> _projList, string _projState)
        {
            // Sets the same Proj_State on each project id, opening and closing a connection per
            // id. Returns true only if every id updated at least one row: with 3 ids of which 2
            // exist, i ends at 2 and the result is false. An empty list skips the loop, 0 equals
            // 0, and the result is true without touching the database.
            int i = 0;
            bool isResult = false;
            try
            {
                // No transaction spans the loop; if Open or an update throws, the loop ends,
                // updates already made for earlier ids remain, and the method returns false.
                for (int row = 0; row < _projList.Count; row++)
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("update t_4_proj_info set Proj_State = @Proj_State ");
                    strSql.Append(" where 1=1 and proj_id = @Proj_Id ");
                    if (Open(conStrxygh))
                    {
                        MySqlCommand msqlCmd = new MySqlCommand(strSql.ToString(), conn);
                        msqlCmd.Parameters.AddWithValue("@Proj_State", _projState);
                        msqlCmd.Parameters.AddWithValue("@Proj_Id", _projList[row]);
                        int rows = msqlCmd.ExecuteNonQuery();
                        CloseConn();
                        if (rows > 0)
                        {
                            i++;
                        }
                    }
                }
                if (i == _projList.Count)
                {
                    isResult = true;
                }
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.UpdateProjState() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
            }
            return isResult;
        }


        #region 通过项目Id和标包Id查询折扣对象
        public IList<T_4_BidTender_Discount> GetModel(string proj_Id, IList<string> packgroupID)
        {
            // Builds one placeholder per pack id, e.g. three ids give "@Pack0,@Pack1,@Pack2", so
            // every id is bound as a parameter instead of being spliced in. An empty packgroupID
            // yields "in ()", which MySQL rejects; the error is logged and an empty list is
            // returned.
            string idSql = string.Empty;
            DataSet ds = new DataSet();
            IList<T_4_BidTender_Discount> IListModel = new List<T_4_BidTender_Discount>();

            for (int i = 0; i < packgroupID.Count; i++)
            {
                // The last placeholder gets no trailing comma.
                if ((i + 1) == packgroupID.Count)
                    idSql += string.Format("@Pack{0}", i);
                else
                    idSql += string.Format("@Pack{0},", i);
            }

            string strSql = string.Format(@"select * from T_4_BidTender_Discount  where Proj_Id = @Proj_Id and Proj_Items_Id in ({0})",
                idSql);
            try
            {
                if (Open(conStrxygh))
                {
                    MySqlDataAdapter msqldta = new MySqlDataAdapter();
                    msqldta.SelectCommand = new MySqlCommand(strSql.ToString(), conn);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Id", proj_Id);
                    for (int i = 0; i < packgroupID.Count; i++)
                    {
                        // "@Pack" + i produces the same names as the placeholder loop above, index
                        // for index.
                        msqldta.SelectCommand.Parameters.AddWithValue("@Pack" + i, packgroupID[i]);
                    }
                    msqldta.Fill(ds);
                    CloseConn();
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        // Each column is read with ToString, so database nulls become empty
                        // strings. A missing column throws, and the catch returns whatever the
                        // list holds at that point. The result is never null: no match or a
                        // failure gives an empty list.
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            T_4_BidTender_Discount model = new T_4_BidTender_Discount();
                            model.UUID = ds.Tables[0].Rows[i]["UUID"].ToString();
                            model.Discount_Info_Id = ds.Tables[0].Rows[i]["Discount_Info_Id"].ToString();
                            model.Sign_Id = ds.Tables[0].Rows[i]["Sign_Id"].ToString();
                            model.Price_Level_Id = ds.Tables[0].Rows[i]["Price_Level_Id"].ToString();
                            model.Proj_Id = ds.Tables[0].Rows[i]["Proj_Id"].ToString();
                            model.Proj_Items_Id = ds.Tables[0].Rows[i]["Proj_Items_Id"].ToString();
                            model.Item_No = ds.Tables[0].Rows[i]["Item_No"].ToString();
                            model.BidTender_Discount = ds.Tables[0].Rows[i]["BidTender_Discount"].ToString();
                            model.IF_BidConfirm = ds.Tables[0].Rows[i]["IF_BidConfirm"].ToString();
                            model.BidTender_Total_Encrypt = ds.Tables[0].Rows[i]["BidTender_Total_Encrypt"].ToString();
                            model.Bidtender_Temp_Encrypt = ds.Tables[0].Rows[i]["Bidtender_Temp_Encrypt"].ToString();
                            model.EncryptState = ds.Tables[0].Rows[i]["EncryptState"].ToString();
                            model.BidTender_Encrypt_Time = ds.Tables[0].Rows[i]["BidTender_Encrypt_Time"].ToString();
                            IListModel.Add(model);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.GetModel() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
            }
            return IListModel;
        }
        #endregion

        #region 获取开启信封供应商数据
        /// <summary>
        /// Sign-ups on one pack, each with its discount's EncryptState. _is_bidOpen true keeps only
        /// rows with state '2'; false keeps all other rows, so the two calls together cover every
        /// sign-up. Returns null on failure.
        /// </summary>
        public DataSet GetBidOpenSupData(string _proj_id, string _packid, bool _is_bidOpen)
        {
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            strSql.Append(" select 1 as rowNum,t.*,tt.EncryptState from t_4_bidtender_sign t   ");
            strSql.Append(" LEFT JOIN t_4_bidtender_discount tt on t.Proj_Id = tt.Proj_Id and t.Proj_Items_Id = tt.Proj_Items_Id ");
            strSql.Append(" and t.Sign_Id = tt.Sign_Id where 1=1 ");
            strSql.Append(" and t.Proj_Id = @Proj_Id and t.Proj_Items_Id = @Proj_Items_Id ");
            if (_is_bidOpen)
            {
                strSql.Append(" and tt.EncryptState = '2'");
            }
            else
            {
                // The "is NULL" branch also catches sign-ups whose left join found no discount
                // row.
                strSql.Append(" and (tt.EncryptState <> '2' or tt.EncryptState is NULL) ");
            }
            try
            {
                if (Open(conStrxygh))
                {
                    MySqlDataAdapter msqldta = new MySqlDataAdapter();
                    msqldta.SelectCommand = new MySqlCommand(strSql.ToString(), conn);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Id", _proj_id);
                    msqldta.SelectCommand.Parameters.AddWithValue("@Proj_Items_Id", _packid);
                    msqldta.Fill(ds);
                    CloseConn();
                }
                return ds;
            }
            catch (Exception ex)
            {
                TextLog.Instance.WriteDebugLog(string.Format("执行 DAL_Online.GetBidOpenSupData() 方法失败 ，原因为：{0}", ex.Message));
                if (conn != null) CloseConn();
                return null;
            }
        }
        #endregion

        #region DataRow转换为标包对象
        /// <summary>
        /// Copies a T_4_Proj_Items row into a model. Null columns become empty strings through
        /// DBNull.ToString, and a null row yields an empty model. The row must contain every column
        /// read here, or the indexer throws ArgumentException; nothing here catches it.
        /// </summary>
        public T_4_Proj_Items DataRowToPackModel(DataRow row)
        {
            T_4_Proj_Items model = new T_4_Proj_Items();
            if (row != null)
            {
                if (row["UUID"] != null)
                {
                    model.UUID = row["UUID"].ToString();
                }
                if (row["Proj_Items_Id"] != null)
                {
                    model.Proj_Items_Id = row["Proj_Items_Id"].ToString();
                }
                if (row["Items_No"] != null)
                {
                    model.Items_No = row["Items_No"].ToString();
                }
                if (row["Proj_Id"] != null)
                {
                    model.Proj_Id = row["Proj_Id"].ToString();
                }
                if (row["Items_Nm"] != null)
                {
                    model.Items_Nm = row["Items_Nm"].ToString();
                }
                if (row["Items_Req"] != null)
                {
                    model.Items_Req = row["Items_Req"].ToString();
                }
                if (row["PackGroup_No"] != null)
                {
                    model.PackGroup_No = row["PackGroup_No"].ToString();
                }
                if (row["PackGroup_Nm"] != null)
                {
                    model.PackGroup_Nm = row["PackGroup_Nm"].ToString();
                }
                if (row["Pack_State"] != null)
                {
                    model.Pack_State = row["Pack_State"].ToString();
                }
                if (row["If_Jnqc"] != null)
                {
                    model.If_Jnqc = row["If_Jnqc"].ToString();
                }
                if (row["PackNo"] != null)
                {
                    // PackNo is the only converted field. A null PackNo becomes "", and
                    // Convert.ToInt32("") throws FormatException, as does any non-integer text, so
                    // only rows with a numeric PackNo can be passed in.
                    model.PackNo = Convert.ToInt32(row["PackNo"].ToString());
                }
            }
            return model;
        }
        #endregion
    }
}
