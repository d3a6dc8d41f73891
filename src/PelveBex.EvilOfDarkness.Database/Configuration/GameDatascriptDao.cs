/*
 * Exposes one read accessor per game data row type; each passes that row type as the type argument
 * to the shared ConfigurationDao's generic Select and returns the resulting IList unchanged. The
 * class holds no state beyond that one readonly reference and does no filtering, sorting or
 * caching. Every call, through a Get method or a property getter, runs Select again and yields
 * whatever list it produces. Property and method forms behave the same; only the call syntax
 * differs. Code outside this assembly cannot construct one, since the constructor is internal, and
 * the sealed class cannot be subclassed.
 */
using System.Collections.Generic;


namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	/// <summary>
	/// 게임 데이타스크립트 DAO
	/// - 멤버마다 행 클래스와 같은 이름의 테이블을 조회
	/// </summary>
	public sealed class GameDatascriptDao
	{
		/// <summary>
		/// Shared by every accessor below; assigned once in the constructor and, being readonly,
		/// never replaced afterwards.
		/// </summary>
		private readonly ConfigurationDao configurationDao;


		/// <summary>
		/// The argument is stored as given; a null one is accepted here and fails later with a
		/// NullReferenceException on the first accessor call.
		/// </summary>
		internal GameDatascriptDao(ConfigurationDao configurationDao)
		{
			this.configurationDao = configurationDao;
		}

		/// <summary>
		/// As with every accessor, the only work is the Select call, so the list's contents and
		/// order are whatever Select returns for this row type.
		/// </summary>
		public IList<DataDefaultValue> GetDataDefaultValues() { return this.configurationDao.Select<DataDefaultValue>(); }
		/// <summary>
		/// Though a property, its getter still runs Select on each read, so reading it twice, for
		/// example inside a loop, calls Select twice; hold the list in a local when it is reused.
		/// </summary>
		public IList<DataWestAreaStage> WestAreaStageTables { get { return this.configurationDao.Select<DataWestAreaStage>(); } }
		public IList<DataWestAreaStageReward> WestAreaStageRewardTables { get { return this.configurationDao.Select<DataWestAreaStageReward>(); } }
		/// <summary>
		/// DataStage rows carry previousStageCode and nextStageCode, so callers can walk a chain of
		/// stages by code, but no linking or ordering happens here.
		/// </summary>
		public IList<DataStage> GetDataStages() { return this.configurationDao.Select<DataStage>(); }
		public IList<DataStoryCutscene> GetDataStoryCutScenes() { return this.configurationDao.Select<DataStoryCutscene>(); }
		public IList<DataTown> GetDataTowns() { return this.configurationDao.Select<DataTown>(); }
		public IList<DataTranscendentGuardianStoneReward> GetDataTranscendentGuardianStoneRewards() { return this.configurationDao.Select<DataTranscendentGuardianStoneReward>(); }
		/// <summary>
		/// Selects by the subtype DataTranscendentStageReward, so these rows come back from their
		/// own call, apart from GetDataStageRewards.
		/// </summary>
		public IList<DataTranscendentStageReward> GetDataTranscendentStagerewards() { return this.configurationDao.Select<DataTranscendentStageReward>(); }
		public IList<DataTranscendentStage> GetDataTranscendentStages() { return this.configurationDao.Select<DataTranscendentStage>(); }
		public IList<DataTutorialData> GetDataTutorialDatas() { return this.configurationDao.Select<DataTutorialData>(); }
		public IList<DataWeeklyStageReward> GetDataWeeklyStageRewards() { return this.configurationDao.Select<DataWeeklyStageReward>(); }
		public IList<DataWeeklyStage> GetDataWeeklyStages() { return this.configurationDao.Select<DataWeeklyStage>(); }
		public IList<DataEliteStage> GetDataEliteStages() { return this.configurationDao.Select<DataEliteStage>(); }
		public IList<DataEliteStageReward> GetDataEliteStageRewards() { return this.configurationDao.Select<DataEliteStageReward>(); }
		/// <summary>
		/// Selects by the base DataStageReward type. The weekly, elite, rift, guardian-raid and
		/// transcendent reward subtypes each have their own accessor with their own type argument;
		/// what this base-type call returns depends on Select alone.
		/// </summary>
		public IList<DataStageReward> GetDataStageRewards() { return this.configurationDao.Select<DataStageReward>(); }
		public IList<DataRiftStageReward> GetDataRiftStageRewards() { return this.configurationDao.Select<DataRiftStageReward>(); }
		public IList<DataGuardianRaidReward> GetDataGuardianRaidRewards() { return this.configurationDao.Select<DataGuardianRaidReward>(); }
		public IList<DataRiftStage> GetDataRiftStages() { return this.configurationDao.Select<DataRiftStage>(); }
		public IList<DataRiftStageRiftStoneReward> GetDataRiftStageRiftStoneRewards() { return this.configurationDao.Select<DataRiftStageRiftStoneReward>(); }
		public IList<DataActRewardInfo> GetDataActRewardInfos() { return this.configurationDao.Select<DataActRewardInfo>(); }
		public IList<DataActClearGradeReward> GetDataActClearGradeRewards() { return this.configurationDao.Select<DataActClearGradeReward>(); }
		public IList<DataGuardianRaid> GetDataGuardianRaids() { return this.configurationDao.Select<DataGuardianRaid>(); }
		/// <summary>
		/// Shop accessors from here through GetDataShopGuilds each name a distinct row type; the
		/// package, level-up, premium, event and gem charge rows all share marketType, productId
		/// and generalTypeCode.
		/// </summary>
		public IList<DataShopPackage> GetDataShopPackages() { return this.configurationDao.Select<DataShopPackage>(); }
		public IList<DataShopLevelupPackage> GetDataShopLevelupPackages() { return this.configurationDao.Select<DataShopLevelupPackage>(); }
		public IList<DataShopPremiumPackage> GetDataShopPremiumPackages() { return this.configurationDao.Select<DataShopPremiumPackage>(); }
		public IList<DataShopEventPackage> GetDataShopEventPackages() { return this.configurationDao.Select<DataShopEventPackage>(); }
		public IList<DataShopGacha> GetDataShopGachas() { return this.configurationDao.Select<DataShopGacha>(); }
		public IList<DataShopGachaGradeGroup> GetDataShopGachaGradeGroups() { return this.configurationDao.Select<DataShopGachaGradeGroup>(); }
		public IList<DataShopGachaItemGroup> GetDataShopGachaItemGroups() { return this.configurationDao.Select<DataShopGachaItemGroup>(); }
		public IList<DataShopGemCharge> GetDataShopGemCharges() { return this.configurationDao.Select<DataShopGemCharge>(); }
		public IList<DataShopGoldExchange> GetDataShopGoldExchanges() { return this.configurationDao.Select<DataShopGoldExchange>(); }
		public IList<DataShopAdmissionBuy> GetDataShopAdmissionBuys() { return this.configurationDao.Select<DataShopAdmissionBuy>(); }
		/// <summary>
		/// The method name reads Exchanges while the row type is DataShopMileageExchnage; the row
		/// type as declared is what Select receives.
		/// </summary>
		public IList<DataShopMileageExchnage> GetDataShopMileageExchanges() { return this.configurationDao.Select<DataShopMileageExchnage>(); }
		public IList<DataShopGuild> GetDataShopGuilds() { return this.configurationDao.Select<DataShopGuild>(); }
		/// <summary>
		/// GetDataShopGuilds returns DataShopGuild rows and this property returns DataGuildShop
		/// rows: two separate types, each with just a generalTypeCode, fetched by separate Select
		/// calls.
		/// </summary>
		public IList<DataGuildShop> GuildShopTable { get { return this.configurationDao.Select<DataGuildShop>(); } }
		public IList<DataGachaReward> GetDataGachaRewards() { return this.configurationDao.Select<DataGachaReward>(); }
		public IList<DataServantPieceStoreProduct> GetDataServantPieceStoreProducts() { return this.configurationDao.Select<DataServantPieceStoreProduct>(); }
		/// <summary>
		/// DataItem rows pair generalTypeCode with an equipType string; the combine, decompose,
		/// fusion, set, trans and upgrade accessors that follow each select their own row type.
		/// </summary>
		public IList<DataItem> GetDataItems() { return this.configurationDao.Select<DataItem>(); }
		public IList<DataItemCombine> GetDataItemCombines() { return this.configurationDao.Select<DataItemCombine>(); }
		public IList<DataItemDecompose> GetDataItemDecomposes() { return this.configurationDao.Select<DataItemDecompose>(); }
		public IList<DataItemFusion> GetDataItemFusions() { return this.configurationDao.Select<DataItemFusion>(); }
		public IList<DataItemSet> GetDataItemSets() { return this.configurationDao.Select<DataItemSet>(); }
		public IList<DataItemTrans> GetDataItemTranses() { return this.configurationDao.Select<DataItemTrans>(); }
		public IList<DataItemUpgrade> GetDataItemUpgrades() { return this.configurationDao.Select<DataItemUpgrade>(); }
		/// <summary>
		/// Property returning rows keyed by the equipType and grade strings plus an integer
		/// valueFlag.
		/// </summary>
		public IList<DataItemNoxEnchant> ItemNoxEnchantTable { get { return this.configurationDao.Select<DataItemNoxEnchant>(); } }
		public IList<DataInvenExtend> GetDataInvenExtends() { return this.configurationDao.Select<DataInvenExtend>(); }
		public IList<DataCraftMaterial> GetDataCraftMaterials() { return this.configurationDao.Select<DataCraftMaterial>(); }
		public IList<DataCraftItem> GetDataCraftItems() { return this.configurationDao.Select<DataCraftItem>(); }
		public IList<DataConsumeItem> GetDataConsumeItems() { return this.configurationDao.Select<DataConsumeItem>(); }
		public IList<DataConsumeMap> GetDataConsumeMaps() { return this.configurationDao.Select<DataConsumeMap>(); }
		/// <summary>
		/// The three alchemy tables are properties; DataAlchemyResultItemGroup rows key on
		/// gachaItemGroupCode, the same field name DataShopGachaItemGroup declares.
		/// </summary>
		public IList<DataAlchemyData> AlchemyDataTable { get { return this.configurationDao.Select<DataAlchemyData>(); } }
		public IList<DataAlchemyMaterial> AlchemyMaterialTable { get { return this.configurationDao.Select<DataAlchemyMaterial>(); } }
		public IList<DataAlchemyResultItemGroup> AlchemyResultItemGroupTable { get { return this.configurationDao.Select<DataAlchemyResultItemGroup>(); } }
		/// <summary>
		/// DataOptionGroup links a long optionGroupId to optionAttributeId, the long key of the
		/// rows this accessor returns.
		/// </summary>
		public IList<DataOptionAttribute> GetDataOptionAttributes() { return this.configurationDao.Select<DataOptionAttribute>(); }
		public IList<DataOptionBase> GetDataOptionBases() { return this.configurationDao.Select<DataOptionBase>(); }
		public IList<DataOptionGroup> GetDataOptionGroups() { return this.configurationDao.Select<DataOptionGroup>(); }
		/// <summary>
		/// DataOptionItemRandom and DataRandomOptionChange both carry a long optionRandomGroupId,
		/// but each is selected by its own type.
		/// </summary>
		public IList<DataOptionItemRandom> GetDataOptionItemRandoms() { return this.configurationDao.Select<DataOptionItemRandom>(); }
		public IList<DataOptionParameter> GetDataOptionParameters() { return this.configurationDao.Select<DataOptionParameter>(); }
		public IList<DataFixedOptionGroup> GetDataFixedOptionGroups() { return this.configurationDao.Select<DataFixedOptionGroup>(); }
		public IList<DataRandomOptionChange> GetDataRandomOptionChanges() { return this.configurationDao.Select<DataRandomOptionChange>(); }
		/// <summary>
		/// DataImmuneOptionGroup and DataGuardianStoneImmuneOptGroup rows both declare a long
		/// immuneOptionGroup, yet they stay distinct types with separate Select calls.
		/// </summary>
		public IList<DataImmuneOptionGroup> GetDataImmuneOptionGroups() { return this.configurationDao.Select<DataImmuneOptionGroup>(); }
		public IList<DataGuardianStoneImmuneOptGroup> GetDataGuardianStoneImmuneOptGroups() { return this.configurationDao.Select<DataGuardianStoneImmuneOptGroup>(); }
		public IList<DataGuardianStoneRemoveOptionGroup> GetDataGuardianStoneRemoveOptionGroups() { return this.configurationDao.Select<DataGuardianStoneRemoveOptionGroup>(); }
		public IList<DataGuardianStone> GetDataGuardianStones() { return this.configurationDao.Select<DataGuardianStone>(); }
		/// <summary>
		/// The method name reads GDStone while the row type is DataGdStoneUpgrade; its rows hold a
		/// long generalTypeCode with differenceStepMin and differenceStepMax.
		/// </summary>
		public IList<DataGdStoneUpgrade> GetDataGDStoneUpgrades() { return this.configurationDao.Select<DataGdStoneUpgrade>(); }
		/// <summary>
		/// Property returning DataNeedsGStoneGroup rows, which pair alchemyGStoneGroupId with
		/// gStoneTypeCode.
		/// </summary>
		public IList<DataNeedsGStoneGroup> NeedsGuardianStoneGroupTable { get { return this.configurationDao.Select<DataNeedsGStoneGroup>(); } }
		public IList<DataCharacterGuardianLevel> GetDataCharacterGuardianLevels() { return this.configurationDao.Select<DataCharacterGuardianLevel>(); }
		public IList<DataCharacter> GetDataCharacters() { return this.configurationDao.Select<DataCharacter>(); }
		/// <summary>
		/// Rows carry generalTypeCode, level and classType; the player, servant and guild
		/// level-experience accessors instead return rows keyed by level alone.
		/// </summary>
		public IList<DataPlayerBaseStatus> GetDataPlayerBaseStatuses() { return this.configurationDao.Select<DataPlayerBaseStatus>(); }
		public IList<DataPlayerLevelExperience> GetDataPlayerLevelExperiences() { return this.configurationDao.Select<DataPlayerLevelExperience>(); }
		public IList<DataPassiveSkill> GetDataPassiveSkills() { return this.configurationDao.Select<DataPassiveSkill>(); }
		/// <summary>
		/// A property amid method accessors; DataSkillLevelup rows combine skillCode, skillLevel,
		/// needSkillPoint and projectileDivisionIndex.
		/// </summary>
		public IList<DataSkillLevelup> SkillLevelupTables { get { return this.configurationDao.Select<DataSkillLevelup>(); } }
		public IList<DataSkillType> GetDataSkillTypes() { return this.configurationDao.Select<DataSkillType>(); }
		public IList<DataSuccessionSkill> SuccessionSkillTables { get { return this.configurationDao.Select<DataSuccessionSkill>(); } }
		public IList<DataMonster> GetDataMonsters() { return this.configurationDao.Select<DataMonster>(); }
		public IList<DataMonsterSpawn> GetDataMonsterSpawns() { return this.configurationDao.Select<DataMonsterSpawn>(); }
		public IList<DataMonsterStandardStatus> GetDataMonsterStandardStatuses() { return this.configurationDao.Select<DataMonsterStandardStatus>(); }
		/// <summary>
		/// DataServant declares summonGrade as a string while DataServantAchievement declares it as
		/// an int, so matching the two needs a conversion first.
		/// </summary>
		public IList<DataServant> GetDataServants() { return this.configurationDao.Select<DataServant>(); }
		public IList<DataServantAchievement> ServantAchievementTables { get { return this.configurationDao.Select<DataServantAchievement>(); } }
		public IList<DataServantLevelExperience> GetDataServantLevelExperiences() { return this.configurationDao.Select<DataServantLevelExperience>(); }
		public IList<DataServantLevelUpStatus> GetDataServantLevelUPStatuses() { return this.configurationDao.Select<DataServantLevelUpStatus>(); }
		/// <summary>
		/// DataAvatarUpgrade and DataAvatarEnchantType, selected just below, both declare an int
		/// avatarEnchantType.
		/// </summary>
		public IList<DataAvatar> GetDataAvatars() { return this.configurationDao.Select<DataAvatar>(); }
		public IList<DataAvatarSet> GetDataAvatarSets() { return this.configurationDao.Select<DataAvatarSet>(); }
		public IList<DataAvatarEnchantType> GetDataAvatarEnchantTypes() { return this.configurationDao.Select<DataAvatarEnchantType>(); }
		public IList<DataAvatarUpgrade> GetDataAvatarUpgrades() { return this.configurationDao.Select<DataAvatarUpgrade>(); }
		public IList<DataBombbit> GetDataBombbits() { return this.configurationDao.Select<DataBombbit>(); }
		/// <summary>
		/// The guild, occupation, party and PvP tables from here through DataPvpRankingTable are
		/// all properties, each still running Select on every get.
		/// </summary>
		public IList<DataGuildLevelExperience> GuildLevelExperienceTable { get { return this.configurationDao.Select<DataGuildLevelExperience>(); } }
		public IList<DataGuildSkill> GuildSkillTable { get { return this.configurationDao.Select<DataGuildSkill>(); } }
		public IList<DataGuildWarRanking> GuildWarRankingTable { get { return this.configurationDao.Select<DataGuildWarRanking>(); } }
		public IList<DataGuildWarReward> GuildWarRewardTable { get { return this.configurationDao.Select<DataGuildWarReward>(); } }
		/// <summary>
		/// Rows hold winCountMinRange, winCountMaxRange and winCount beside occupationType, which
		/// DataOccupationStage rows also declare.
		/// </summary>
		public IList<DataOccupationReward> OccupationRewardTable { get { return this.configurationDao.Select<DataOccupationReward>(); } }
		public IList<DataOccupationSkillSetting> OccupationSkillSettingTable { get { return this.configurationDao.Select<DataOccupationSkillSetting>(); } }
		public IList<DataOccupationStage> OccupationStageTable { get { return this.configurationDao.Select<DataOccupationStage>(); } }
		public IList<DataPartyContributivenessReward> PartyContributivenessRewardTable { get { return this.configurationDao.Select<DataPartyContributivenessReward>(); } }
		/// <summary>
		/// The property name keeps its row type's Data prefix; DataPvpRanking rows bound ranks by
		/// float minRate and maxRate and long minCount and maxCount.
		/// </summary>
		public IList<DataPvpRanking> DataPvpRankingTable { get { return this.configurationDao.Select<DataPvpRanking>(); } }
		/// <summary>
		/// DataAchievement and DataMission both hold missionType, subMissionType and clearType
		/// ints; they differ in an achievementType versus a periodType string.
		/// </summary>
		public IList<DataAchievement> GetDataAchievements() { return this.configurationDao.Select<DataAchievement>(); }
		/// <summary>
		/// Named without the Data prefix, yet it returns DataMission rows through the same Select
		/// call as the other accessors.
		/// </summary>
		public IList<DataMission> GetMissions() { return this.configurationDao.Select<DataMission>(); }
		public IList<DataQuestData> GetDataQuestDatas() { return this.configurationDao.Select<DataQuestData>(); }
		public IList<DataQuestTitleInfo> GetDataQuestTitleInfos() { return this.configurationDao.Select<DataQuestTitleInfo>(); }
		public IList<DataAttendanceReward> GetDataAttendanceRewards() { return this.configurationDao.Select<DataAttendanceReward>(); }
		public IList<DataEventCouponReward> GetDataEventCouponRewards() { return this.configurationDao.Select<DataEventCouponReward>(); }
		/// <summary>
		/// Property returning rows that pair a text string with adjustName and adjustChat flags
		/// under a generalTypeCode.
		/// </summary>
		public IList<DataBanFilterText> BanFilterTextTable { get { return this.configurationDao.Select<DataBanFilterText>(); } }
	}
}
