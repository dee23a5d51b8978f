-- SQLite schema of the furnyishStoreDB database (ContactUsClassesDataContext and furnyishStoreModelDataContext).
CREATE TABLE ContactTable (Id INTEGER PRIMARY KEY, Name VARCHAR(50), Email VARCHAR(50), Phone VARCHAR(20), Message VARCHAR(200));
CREATE TABLE FurnitureTable (Id INTEGER PRIMARY KEY, ItemName VARCHAR(50), ItemPrice FLOAT, ItemDescription VARCHAR(500), ItemType VARCHAR(50), ItemSubType VARCHAR(50), ItemQuantity INT);
CREATE TABLE DisplayItem (Id INTEGER PRIMARY KEY, FID INT NOT NULL);
CREATE TABLE furnyishStoreTable (Id INTEGER PRIMARY KEY, FirstName VARCHAR(50), LastName VARCHAR(50), Email VARCHAR(50), Phone VARCHAR(20), Gender VARCHAR(10), Password VARCHAR(68), ConfirmPassword VARCHAR(68));
CREATE TABLE UserOrder (Id INTEGER PRIMARY KEY, FID INT NOT NULL, ItemQuantity INT, ItemType VARCHAR(50), Date DATETIME);
