-- Translation memory database (DB/FluencyTM.db beside Fluency.exe), shipped empty.
-- One full-text table per language pair, named <pair>TM after TranslationMemory.PairNormalizer
-- (English last); pairs without a table of their own share cucuTM. Form1.CreateTMTable makes a
-- pair's table with these columns the first time a unit of that pair is saved.
CREATE VIRTUAL TABLE IF NOT EXISTS cucuTM USING fts3(source, target, username, srcLocale, tarLocale, domain, project, note, Security, client, CreationDate, ChangeDate, CreationID, PropertyType);
