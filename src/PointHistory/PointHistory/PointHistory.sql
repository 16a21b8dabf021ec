CREATE TABLE PointHistory (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	CreationDateTime datetime NOT NULL,
	Operation int NOT NULL,
	TargetUserId nvarchar,
	OperationUserId nvarchar,
	DealPoint decimal(20, 4) NOT NULL,
	RestOfPoint decimal(20, 4) NOT NULL,
	PrintHistoryId int,
	FunctionTypeOfPageQuotaOpe int,
	DealColorPageCount int,
	DealBWPageCount int
);
