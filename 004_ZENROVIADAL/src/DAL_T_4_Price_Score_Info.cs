/*
 * Stores and reads price-score rows in T_4_Price_Score_Info, each identified by project, package
 * group and supplier. AddorUpdate asks GetModel for an existing row, then either updates that row
 * by Price_Score_Info_Id or inserts the model. AddorUpdateList replaces each row with a delete
 * followed by an insert, and sends all the statements to ImportData's transaction helper in one
 * call. The other methods read a single model, a single score, a filtered table, or an export
 * table built from joins with sign-up, discount, result and expert-score tables. String values
 * pass through EscapeSql, and numbers are written unquoted.
 */
using ZENROVIA.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZENROVIA.CommClass;
using System.Data;

namespace ZENROVIA.DAL
{
    public class DAL_T_4_price_score_info : ZENROVIA.CommClass.DalBase
    {
        public DAL_T_4_price_score_info()
        { }

        /// <summary>
        /// 添加或修改
        /// </summary>
        /// <param name="model">T_4_Price_Score_Info实体</param>
        /// <returns></returns>
        public bool AddorUpdate(T_4_Price_Score_Info model)
        {
            T_4_Price_Score_Info temp = GetModel(model.ProjId,model.PackgroupId,model.SupplyId);
            // An existing row with a non-empty id is updated in place, keeping its UUID, id and
            // key columns; the model's own UUID and id are used only when inserting.
            if (temp != null && temp.PriceScoreInfoId != "")
            {
                // Numeric values are written unquoted with string.Format's default number
                // formatting.
                string sql = string.Format(@"update T_4_Price_Score_Info set
                                If_Small_Unit='{0}',Small_Unit_Rate={1},
                                 After_Cal_Quoted_Price={2},Base_Cal_Price={3},Cal_Price_Score={4}
                                 where Price_Score_Info_Id='{5}' ",
                                   EscapeSql(model.IfSmallUnit), model.SmallUnitRate, model.AfterCalQuotedPrice, model.BaseCalPrice, model.CalPriceScore, EscapeSql(temp.PriceScoreInfoId));
                return new ImportData().SetTabelSQLOleDbTransaction(new List<string>(new string[] { sql }));
            }
            else
            {
                // The model must carry its own UUID and Price_Score_Info_Id, because none is
                // generated here.
                string sql = string.Format(@"insert into T_4_Price_Score_Info(
                                 UUID,Price_Score_Info_Id,Proj_Id,PackGroup_Id,Supply_Id,If_Small_Unit,Small_Unit_Rate,After_Cal_Quoted_Price,Base_Cal_Price,Cal_Price_Score)
                                 values('{0}','{1}','{2}','{3}','{4}','{5}',{6},{7},{8},{9})",
                                   EscapeSql(model.Uuid), EscapeSql(model.PriceScoreInfoId), EscapeSql(model.ProjId), EscapeSql(model.PackgroupId), EscapeSql(model.SupplyId), EscapeSql(model.IfSmallUnit), model.SmallUnitRate,
                                   model.AfterCalQuotedPrice, model.BaseCalPrice, model.CalPriceScore);
                return new ImportData().SetTabelSQLOleDbTransaction(new List<string>(new string[] { sql }));
            }
        }

        /// <summary>
        /// 添加或修改一批记录
        /// </summary>
        /// <param name="list">记录集合</param>
        /// <returns></returns>
        public bool AddorUpdateList(List<T_4_Price_Score_Info> list)
        {
            List<string> sqlList = new List<string>();
            foreach(T_4_Price_Score_Info model in list)
            {
                // Each model deletes its project, package-group and supplier row before inserting;
                // if two models share that key, the second delete removes the first insert, so
                // only the last survives.
                string sql2 = string.Format(@"delete from T_4_Price_Score_Info where Proj_Id = '{0}' and PackGroup_Id = '{1}' and Supply_Id = '{2}' ",
                    EscapeSql(model.ProjId), EscapeSql(model.PackgroupId), EscapeSql(model.SupplyId));
                sqlList.Add(sql2);
                string sql = string.Format(@"insert into T_4_Price_Score_Info(
                                 UUID,Price_Score_Info_Id,Proj_Id,PackGroup_Id,Supply_Id,If_Small_Unit,Small_Unit_Rate,After_Cal_Quoted_Price,Base_Cal_Price,Cal_Price_Score)
                                 values('{0}','{1}','{2}','{3}','{4}','{5}',{6},{7},{8},{9})",
                                   EscapeSql(model.Uuid), EscapeSql(model.PriceScoreInfoId), EscapeSql(model.ProjId), EscapeSql(model.PackgroupId), EscapeSql(model.SupplyId), EscapeSql(model.IfSmallUnit), model.SmallUnitRate,
                                   model.AfterCalQuotedPrice, model.BaseCalPrice, model.CalPriceScore);
                sqlList.Add(sql);
            }
            // All deletes and inserts go to the helper together in list order, and its bool result
            // is returned.
            return new ImportData().SetTabelSQLOleDbTransaction(sqlList);
        }

        /// <summary>
        /// strWhere is appended as raw SQL without escaping; a blank string returns all rows and a
        /// null one throws on Trim.
        /// </summary>
        public DataSet GetData(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM T_4_Price_Score_Info ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DataAccess.ExecuteDataset(strSql.ToString());
        }

        public ZENROVIA.Model.T_4_Price_Score_Info GetModel(string projId,string packId,string supplyId)
        {
            ZENROVIA.Model.T_4_Price_Score_Info model = null;
            string strSql = string.Format(@"select * from T_4_Price_Score_Info where Proj_Id = '{0}' and PackGroup_Id = '{1}' and Supply_Id = '{2}' ",
                EscapeSql(projId), EscapeSql(packId), EscapeSql(supplyId));
            DataSet ds = DataAccess.ExecuteDataset(strSql);
            // Only the first matching row is mapped; without one the method returns null, which
            // AddorUpdate reads as a signal to insert.
            if (ds.Tables[0].Rows.Count > 0)
            {
                model = new ZENROVIA.Model.T_4_Price_Score_Info();
                model.Uuid = ds.Tables[0].Rows[0]["UUID"].ToString();
                model.PriceScoreInfoId = ds.Tables[0].Rows[0]["Price_Score_Info_Id"].ToString();
                model.ProjId = ds.Tables[0].Rows[0]["Proj_Id"].ToString();
                model.PackgroupId = ds.Tables[0].Rows[0]["PackGroup_Id"].ToString();
                model.SupplyId = ds.Tables[0].Rows[0]["Supply_Id"].ToString();
                model.IfSmallUnit = ds.Tables[0].Rows[0]["If_Small_Unit"].ToString();
                // double.Parse uses the current culture and throws FormatException on a DBNull
                // field, whose ToString is empty.
                model.SmallUnitRate = double.Parse(ds.Tables[0].Rows[0]["Small_Unit_Rate"].ToString());
                model.AfterCalQuotedPrice = double.Parse(ds.Tables[0].Rows[0]["After_Cal_Quoted_Price"].ToString());
                model.BaseCalPrice = double.Parse(ds.Tables[0].Rows[0]["Base_Cal_Price"].ToString());
                model.CalPriceScore = double.Parse( ds.Tables[0].Rows[0]["Cal_Price_Score"].ToString());
                    return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获得价格得分
        /// </summary>
        /// <param name="projId">项目Id</param>
        /// <param name="packId">标段Id</param>
        /// <param name="supplyId">供应商Id</param>
        /// <returns></returns>
        public double GetScore(string projId, string packId, string supplyId)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" SELECT t.Cal_Price_Score FROM T_4_Price_Score_Info t ");
            sbSql.AppendFormat(" WHERE t.Proj_Id='{0}' AND t.PackGroup_Id='{1}' AND t.Supply_Id='{2}' ",
                EscapeSql(projId), EscapeSql(packId), EscapeSql(supplyId));
            DataSet _data = DataAccess.ExecuteDataset(sbSql.ToString());
            // Returns 0 when no row exists, the same value as a stored score of zero.
            if (_data != null && _data.Tables.Count > 0 && _data.Tables[0].Rows.Count > 0)
            {
                return double.Parse( _data.Tables[0].Rows[0]["Cal_Price_Score"].ToString());
            }
            else
                return 0;
        }

        /// <summary>
        /// 得到导出数据
        /// </summary>
        /// <param name="projId"></param>
        /// <param name="packId"></param>
        /// <returns></returns>
        public DataSet GetScoreForExport(string projId, string packId)
        {
            StringBuilder sbSql = new StringBuilder();
            // IIf maps an If_Small_Unit of '1' to 是 and anything else to 否, and the Chinese
            // aliases become the column names of the export table.
            sbSql.Append(" SELECT t2.Supply_Nm AS 投标单位, T_4_BidTender_Discount.BidTender_Discount AS 加权优惠率, IIf([t1.If_Small_Unit] = '1','是','否') AS 是否中小微企业, t1.After_Cal_Quoted_Price AS 折扣后优惠率, t1.Cal_Price_Score AS 价格得分 ");
            sbSql.Append(" FROM (T_4_BidTender_Discount INNER JOIN((T_4_Price_Score_Info AS t1 INNER JOIN T_4_BidTender_Sign AS t2 ON(t1.Supply_Id = t2.Supply_Id) AND ");
            // The joins to T_4_Result_Total and to the t4 subquery add no selected columns. The
            // subquery sums Assess_Score per supplier, excluding Quota_Kind '01'. Both joins only
            // keep suppliers that have result rows and non-'01' expert scores.
            sbSql.Append(" (t1.PackGroup_Id = t2.Proj_Items_Id) AND(t1.Proj_Id = t2.Proj_Id)) INNER JOIN T_4_Result_Total AS t3 ON (t1.Supply_Id = t3.Rating_Supply) AND (t1.PackGroup_Id = t3.PackGroup_No) AND(t1.Proj_Id = t3.Proj_Id)) ON (T_4_BidTender_Discount.Sign_Id = t2.Sign_Id) AND (T_4_BidTender_Discount.Sign_Id = t2.Sign_Id) AND(T_4_BidTender_Discount.Proj_Id = t2.Proj_Id) AND (T_4_BidTender_Discount.Proj_Items_Id = t2.Proj_Items_Id)) INNER JOIN (SELECT t.Assessment_Supply as supplyId, sum(t.Assess_Score) as totalScore\r\n    FROM T_4_Expert_Score t\r\n    WHERE t.Quota_Kind <> '01'\r\n   GROUP BY t.Assessment_Supply) as t4 ON t1.Supply_Id = t4.supplyID ");
            sbSql.AppendFormat(" WHERE t1.Proj_Id='{0}' AND t1.PackGroup_Id='{1}' ",
                EscapeSql(projId), EscapeSql(packId));
            DataSet _data = DataAccess.ExecuteDataset(sbSql.ToString());
            // An empty result is returned as null rather than as an empty DataSet, so callers must
            // check for null.
            if (_data != null && _data.Tables.Count > 0 && _data.Tables[0].Rows.Count > 0)
                return _data;
            else
                return null;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(object value)
        {
            // Doubles single quotes, so a'b becomes a''b; null stays null and is written as an
            // empty string inside the quotes.
            return value == null ? null : value.ToString().Replace("'", "''");
        }
    }
}
