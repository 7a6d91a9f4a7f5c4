-- Online bid-opening database (MariaDB/MySQL, read and written through MySql.Data by 004 DAL_Online and by
-- DownloadDataMysqlOnline.SaveOnlineTable through ImportData.SetTabelSQLMysqlTransaction).
-- Tables and columns are those the code reads and writes; the downloaded tables take the columns of their
-- DownloadTableField maps. The server runs with lower_case_table_names=1 (the code spells names in mixed case).
-- T_4_Supply_Sign keeps its column order: DAL_Online.InsertSupplySign inserts a SELECT without a column list.

CREATE TABLE IF NOT EXISTS T_4_Proj_Info (
  UUID varchar(64), Proj_Id varchar(64), Sche_Id varchar(64), Proj_Code varchar(100), Intra_Proj_Code varchar(100),
  Proj_Nm varchar(500), BidCall_Org varchar(200), Purchase_Kind_Code varchar(50), BidTender_Begin_Date datetime,
  BidTender_End_Date datetime, BidTender_Addr varchar(500), BidOpen_Begin_Date datetime, BidEva_Date datetime,
  BidCall_Leader_Nm varchar(100), Proj_Leader_Nm varchar(100), Proj_Leader_Tel varchar(100), Get_Bid_Kind varchar(50),
  BidOpen_Addr varchar(500), Create_Id varchar(64), Create_Org_Id varchar(64), Est_Date datetime, Proj_State varchar(10),
  Attach_Id varchar(64), Audit_User_Id varchar(64), Proj_Get_State varchar(10), Sign_begin_date datetime,
  Sign_end_date datetime
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS T_4_Proj_Items (
  UUID varchar(64), Proj_Items_Id varchar(64), Items_No varchar(100), Proj_Id varchar(64), Items_Nm varchar(500),
  Items_Req text, PackGroup_No varchar(100), PackGroup_Nm varchar(500), If_Over varchar(10), Over_Info varchar(500),
  Over_Date datetime, Pack_State varchar(10), If_Jnqc varchar(10), PackNo smallint, Is_Ds varchar(10)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS T_4_Sche_Price_Level (
  UUID varchar(64), Price_Level_Id varchar(64), Sche_Id varchar(64), Sche_Items_Id varchar(64), Items_Id varchar(64),
  Price_Upper varchar(50), Price_Lower varchar(50)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS T_4_BidTender_Discount (
  UUID varchar(64), Discount_Info_Id varchar(64), Sign_Id varchar(64), Price_Level_Id varchar(64), Proj_Id varchar(64),
  Proj_Items_Id varchar(64), Item_No varchar(100), BidTender_Discount double, IF_BidConfirm varchar(10),
  BidTender_Total_Encrypt longtext, Bidtender_Temp_Encrypt longtext, EncryptState varchar(10),
  BidTender_Encrypt_Time datetime, Supply_Id varchar(64)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS T_4_BidTender_Sign (
  UUID varchar(64), Sign_Id varchar(64), Proj_Id varchar(64), Sign_Date datetime, Supply_Id varchar(64),
  Supply_Nm varchar(500), If_Original varchar(10), Proj_Items_Id varchar(64), Item_No varchar(100),
  BidTender_Brand_Nm varchar(500), BidTender_Brand_Id varchar(64), Contact_Nm varchar(100), Contact_Tel varchar(100),
  BidTender_State varchar(10), If_Qua_Pass varchar(10), If_BidConfirm varchar(10), BidTender_Total_Encrypt longtext,
  File_ID varchar(200), If_Smb varchar(10), Qua_File_Id varchar(200), Cert_No varchar(200)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS T_4_Impl_Sche (
  UUID varchar(64), Sche_Id varchar(64), Sche_Nm varchar(500), File_Id varchar(200), Qua_Audit_Rule text,
  Pact_Url varchar(500), Inspect_Check_Rule text, Agent_Qua_Req text, Pact_Date_Begin datetime, Pact_Date_End datetime,
  Sche_Url varchar(500), BidConfirm_Rule text, Other_Req text, Est_Org_Id varchar(64), Est_Date datetime,
  Audit_State varchar(10), Est_User_Id varchar(64), Sche_Contact varchar(100), Sche_Contact_Mobile varchar(100)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS T_4_Online_Items (
  UUID varchar(64), Proj_Id varchar(64), Proj_Items_Id varchar(64), Items_Nm varchar(500), BidTender_Discount double,
  Weight int, Remark varchar(500), Discount_Info_Id varchar(64), Supply_Id varchar(64)
) DEFAULT CHARSET=utf8mb4;

-- Sign_Date holds the text the program hands (T_4_Supply_Sign.SIGN_DATE is a string).
CREATE TABLE IF NOT EXISTS T_4_Supply_Sign (
  UUID varchar(64), Supply_Id varchar(64), Proj_Id varchar(64), Sign_Date varchar(40), Sign_State varchar(10),
  PackGroup_Id varchar(64), Remarks varchar(1000)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS t_4_proj_set (
  UUID varchar(64), proj_id varchar(64), BeginSignDate datetime, EndSignDate datetime, BeginBidOpenDate datetime,
  EndBidOpenDate datetime
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS t_4_sup_requstion (
  uuid varchar(64), proj_id varchar(64), packgroup_id varchar(64), supply_id varchar(64), content text,
  picture longtext, create_time datetime, question_type varchar(10), telphone varchar(100)
) DEFAULT CHARSET=utf8mb4;
