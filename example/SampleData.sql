-- Sample rows for the example: two chatting servers, one game database and three seasons of one occupation-war mode.
INSERT INTO TableChattingServer (serverId) VALUES (257), (258);
INSERT INTO TableGameDatabase (databaseId) VALUES (1);
INSERT INTO TableOccupationWarSeason (mode, seasonNumber, endDatetime) VALUES
	(1, 1, '2026-10-31 00:00:00'), (1, 2, '2026-12-31 00:00:00'), (1, 3, '2027-02-28 00:00:00');

-- A west-area act of two stages and their rewards.
INSERT INTO DataWestAreaStage (generalTypeCode, actNumber, stageNumberInAct, previousStageCode, nextStageCode) VALUES
	(101, 1, 1, 0, 102), (102, 1, 2, 101, 0);
INSERT INTO DataWestAreaStageReward (stageGeneralCode, requiredClass, rewardGeneralCode) VALUES
	(101, 'CharacterClass_All', 5001), (101, 'Berserker', 5002), (101, 'Archon', 5003);
