DROP TABLE IF EXISTS Track;
CREATE TABLE Track (TrackId INTEGER PRIMARY KEY, Name TEXT, Composer TEXT, Milliseconds INTEGER);
INSERT INTO Track VALUES (1, 'Ay Işığı', 'Deniz Yılmaz', 215300);
INSERT INTO Track VALUES (2, 'Eski Plak', NULL, 187040);
INSERT INTO Track VALUES (3, 'Çay Bahçesi', 'Ömer Kaya', 243512);
