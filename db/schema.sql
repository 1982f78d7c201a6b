CREATE TABLE Identifiers (IdentNumber INTEGER PRIMARY KEY, IdentDescription TEXT NOT NULL);
CREATE TABLE RateGroups (RateGroupID INTEGER PRIMARY KEY, GroupTitleLong TEXT NOT NULL);
CREATE TABLE Rates (RateCode TEXT NOT NULL, RateTable TEXT NOT NULL, Description TEXT NOT NULL,
  RateGroupID INTEGER REFERENCES RateGroups, DecimalPlacesFlag INTEGER NOT NULL, PRIMARY KEY (RateCode, RateTable));
-- One row per rate code and identifier number seen together in the usage data.
CREATE TABLE Usage (RateCode TEXT NOT NULL, IdentNumber INTEGER NOT NULL REFERENCES Identifiers);
CREATE TABLE AccountCodeLevels (Structure TEXT NOT NULL, AccountLevel INTEGER NOT NULL, StartPosition INTEGER NOT NULL,
  AccountLength INTEGER NOT NULL, AccountDescription TEXT NOT NULL, PRIMARY KEY (Structure, AccountLevel));
CREATE TABLE Users (UserName TEXT PRIMARY KEY, AccountStructure TEXT NOT NULL, Role TEXT NOT NULL);
-- The account code structures that each user may use.
CREATE TABLE UserStructures (UserName TEXT NOT NULL REFERENCES Users, Structure TEXT NOT NULL, PRIMARY KEY (UserName, Structure));
CREATE TABLE ProfileItems (UserName TEXT NOT NULL, ItemKey TEXT NOT NULL, ItemValue TEXT NOT NULL, PRIMARY KEY (UserName, ItemKey));
