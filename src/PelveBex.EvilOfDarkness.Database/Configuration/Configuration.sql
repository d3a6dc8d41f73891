-- 설정 데이타베이스 스키마: 행 클래스마다 같은 이름의 테이블, 필드마다 같은 이름의 열

CREATE TABLE TableChattingServer (serverId INTEGER);
CREATE TABLE TableGameDatabase (databaseId INTEGER);
CREATE TABLE TableGameServer (serverId INTEGER);
CREATE TABLE TableOccupationWarSeason (mode INTEGER, seasonNumber INTEGER, endDatetime TEXT);
CREATE TABLE TableOccupationWarServer (serverId INTEGER);
CREATE TABLE TablePartyServer (serverId INTEGER);
CREATE TABLE TableRankingServer (serverId INTEGER);
CREATE TABLE DataDefaultValue (generalTypeCode INTEGER);
CREATE TABLE DataWestAreaStage (generalTypeCode INTEGER, actNumber INTEGER, stageNumberInAct INTEGER, previousStageCode INTEGER, nextStageCode INTEGER);
CREATE TABLE DataWestAreaStageReward (stageGeneralCode INTEGER, requiredClass TEXT, rewardGeneralCode INTEGER);
