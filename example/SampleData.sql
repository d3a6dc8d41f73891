-- Sample rows for the example: two chatting servers, one game database and three seasons of one occupation-war mode.
INSERT INTO TableChattingServer (serverId) VALUES (257), (258);
INSERT INTO TableGameDatabase (databaseId) VALUES (1);
INSERT INTO TableOccupationWarSeason (mode, seasonNumber, endDatetime) VALUES
	(1, 1, '2026-10-31 00:00:00'), (1, 2, '2026-12-31 00:00:00'), (1, 3, '2027-02-28 00:00:00');
