CREATE TABLE contacts (Name TEXT, Email TEXT, City TEXT);
INSERT INTO contacts VALUES ('Ann Berg', 'ann@example.org', 'Oslo');
INSERT INTO contacts VALUES ('Ola Dahl', 'ola@example.org', 'Bergen');
INSERT INTO contacts VALUES ('Kari Lund', 'kari@example.org', 'Oslo');
