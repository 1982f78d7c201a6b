INSERT INTO Identifiers VALUES (1, 'Account_Code'), (2, 'Feed'), (3, 'Server'), (4, 'User_ID');
INSERT INTO RateGroups VALUES (10, 'Mainframe batch'), (20, 'Storage'), (30, 'Printing');
INSERT INTO Rates VALUES
  ('CPU', 'STANDARD', 'CPU hours', 10, 2), ('JOBS', 'STANDARD', 'Jobs run', 10, 0), ('TAPE', 'STANDARD', 'Tape mounts', 10, 0),
  ('DISK', 'STANDARD', 'Disk GB days', 20, 3), ('BACKUP', 'STANDARD', 'Backup GB', 20, 1),
  ('PAGES', 'STANDARD', 'Pages printed', 30, 0), ('CPU', 'NIGHT', 'CPU hours at night', 10, 2),
  ('LATE', 'NIGHT', 'Late jobs', 10, 0);
INSERT INTO Usage VALUES ('CPU', 1), ('CPU', 3), ('JOBS', 1), ('TAPE', 4), ('DISK', 2), ('DISK', 3), ('BACKUP', 3), ('LATE', 1);
INSERT INTO AccountCodeLevels VALUES
  ('STANDARD', 1, 1, 2, 'Division'), ('STANDARD', 2, 1, 4, 'Department'), ('STANDARD', 3, 1, 6, 'Project'),
  ('STANDARD', 4, 1, 8, 'Task'), ('FINANCE', 1, 1, 3, 'Company'), ('FINANCE', 2, 4, 5, 'Cost center');
INSERT INTO Users VALUES ('admin', 'STANDARD', 'Admin'), ('alice', 'STANDARD', 'User');
INSERT INTO UserStructures VALUES ('admin', 'STANDARD'), ('admin', 'FINANCE'), ('alice', 'STANDARD');
