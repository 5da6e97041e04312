CREATE TABLE bBuyBill (
    ID AUTOINCREMENT,
    BillNum varchar(50),
    BillDate datetime,
    CID int DEFAULT 0,
    Operator varchar(50),
    Total currency DEFAULT 0,
    OtherInfo varchar(255)
    );
CREATE TABLE bBuyBillDetail (
    ID AUTOINCREMENT,
    BillID int DEFAULT 0,
    GoodsID int DEFAULT 0,
    Quantity double DEFAULT 0,
    Price currency DEFAULT 0,
    Amount currency DEFAULT 0,
    Note varchar(255)
    );
CREATE TABLE bSaleBill (
    ID AUTOINCREMENT,
    BillNum varchar(50),
    BillDate datetime,
    CID int DEFAULT 0,
    Operator varchar(50),
    Total currency DEFAULT 0,
    OtherInfo varchar(255)
    );
CREATE TABLE bSaleBillDetail (
    ID AUTOINCREMENT,
    BillID int DEFAULT 0,
    GoodsID int DEFAULT 0,
    Quantity double DEFAULT 0,
    Price currency DEFAULT 0,
    Amount currency DEFAULT 0,
    Note varchar(255)
    );
CREATE TABLE bStockBill (
    ID AUTOINCREMENT,
    BillNum varchar(50),
    BillDate datetime,
    Operator varchar(50),
    Total currency DEFAULT 0,
    OtherInfo varchar(255)
    );
CREATE TABLE bStockBillDetail (
    ID AUTOINCREMENT,
    BillID int DEFAULT 0,
    GoodsID int DEFAULT 0,
    Quantity double DEFAULT 0,
    KC double DEFAULT 0,
    Note varchar(255)
    );
CREATE TABLE cCustomer (
    ID AUTOINCREMENT,
    Name varchar(100),
    Type int DEFAULT 0,
    Code varchar(50),
    Contact varchar(50),
    Phone varchar(50),
    Mobile varchar(50),
    Fax varchar(50),
    Address varchar(255),
    OtherInfo varchar(255),
    PY varchar(100)
    );
CREATE TABLE cGoods (
    ID AUTOINCREMENT,
    Name varchar(100),
    Code varchar(50),
    Model varchar(50),
    Unit varchar(50),
    Color varchar(50),
    ImgNum varchar(50),
    Price currency DEFAULT 0,
    TypeID int DEFAULT 0,
    TypeName varchar(50),
    WHID int DEFAULT 0,
    WHName varchar(50),
    KC double DEFAULT 0,
    OtherInfo varchar(255),
    PY varchar(100)
    );
CREATE TABLE cType (
    ID AUTOINCREMENT,
    Name varchar(50)
    );
CREATE TABLE cUnit (
    ID AUTOINCREMENT,
    Name varchar(50)
    );
CREATE TABLE cWareHouse (
    ID AUTOINCREMENT,
    Name varchar(50)
    );
CREATE TABLE sSetting (
    ID AUTOINCREMENT,
    SettingName varchar(200) NOT NULL primary key,
    SettingType varchar(100),
    SettingValue varchar(255)
    );
CREATE TABLE sUser (
    ID AUTOINCREMENT,
    Name varchar(50),
    Login varchar(50),
    Password varchar(100),
    Description varchar(255)
    );
