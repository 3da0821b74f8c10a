/*
 * Persists player data through WaveServices.Storage. GameState exposes four objects, each loaded
 * on first access: Options under a fixed key and the others by type. When nothing is stored, or
 * when reset is set, a default object is created and written at once. Callers change the returned
 * object in place and then call the matching Save method, which writes the cached field back.
 * LevelsScores keeps best move counts, IAPurchases keeps per-product flags, and Statistics keeps
 * play counters and tutorial flags.
 */
namespace Last_Move
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using WaveEngine.Framework.Services;

    public class GameState
    {
        /// <summary>
        /// When true, each getter ignores stored data and overwrites it with a fresh default on its
        /// first access.
        /// </summary>
        bool reset = false;

        Options options;
        public Options Options
        {
            get
            {
                if (this.options == null)
                {
                    // Options is stored under the name "Options", unlike the other three, which
                    // use type-based calls, so reads and writes here must pass the same name.
                    if (!reset && this.storageService.Exists(nameof(GameState.Options)))
                    {
                        this.options = this.storageService.Read<Options>(nameof(GameState.Options));
                    }
                    else
                    {
                        this.options = new Options();
                        this.storageService.Write(nameof(GameState.Options), this.options);
                    }
                }

                return this.options;
            }
        }

        LevelsScores levelsScores;
        public LevelsScores LevelsScores
        {
            get
            {
                if (this.levelsScores == null)
                {
                    if (!reset && this.storageService.Exists<LevelsScores>())
                    {
                        this.levelsScores = this.storageService.Read<LevelsScores>();
                    }
                    else
                    {
                        this.levelsScores = new LevelsScores();
                        this.storageService.Write(this.levelsScores);
                    }
                }

                return this.levelsScores;
            }
        }

        Statistics statistics;
        public Statistics Statistics
        {
            get
            {
                if (this.statistics == null)
                {
                    if (!reset && this.storageService.Exists<Statistics>())
                    {
                        this.statistics = this.storageService.Read<Statistics>();
                    }
                    else
                    {
                        this.statistics = new Statistics();
                        this.storageService.Write(this.statistics);
                    }
                }

                return this.statistics;
            }
        }

        IAPurchases iapurchase;
        public IAPurchases IAPurchase
        {
            get
            {
                if (this.iapurchase == null)
                {
                    if (!reset && this.storageService.Exists<IAPurchases>())
                    {
                        this.iapurchase = this.storageService.Read<IAPurchases>();
                    }
                    else
                    {
                        this.iapurchase = new IAPurchases();
                        this.storageService.Write(this.iapurchase);
                    }
                }

                return this.iapurchase;
            }
        }

        readonly Storage storageService;

        public GameState()
        {
            this.storageService = WaveServices.Storage;
            this.storageService.SetKnownTypes(new[] { typeof(Options), typeof(LevelsScores), typeof(IAPurchases) });
        }

        /// <summary>
        /// Each Save method writes the cached field, so the matching property must have been read
        /// first; otherwise the field is still null when written.
        /// </summary>
        public void SaveOptions()
        {
            this.storageService.Write(nameof(GameState.Options), options);
        }

        public void SaveLevelsScores()
        {
            this.storageService.Write(levelsScores);
        }

        public void SaveStatistics()
        {
            this.storageService.Write(statistics);
        }

        public void SaveInGamePurchases()
        {
            this.storageService.Write(iapurchase);
        }
    }

    /// <summary>
    /// Purchase flags keyed by product id, seeded with three products that are all set to false.
    /// </summary>
    public class IAPurchases
    {
        public Dictionary<string, bool> purchasedTypes;

        public IAPurchases()
        {
            this.purchasedTypes = new Dictionary<string, bool>();
            this.purchasedTypes.Add("premium", false);
            this.purchasedTypes.Add("pack2", false);
            this.purchasedTypes.Add("pack3", false);
        }

        /// <summary>
        /// Uses Add, which throws on an existing key, so it is only called after a lookup has
        /// missed.
        /// </summary>
        void addPurchase(string product)
        {
            this.purchasedTypes.Add(product, false);
        }

        /// <summary>
        /// Returns the stored flag for the product. When the key is missing, the exception message
        /// is matched so the product is added as unpurchased and the next lookup finds it. Any
        /// other exception, such as one from a null product, returns false without adding anything.
        /// </summary>
        public bool checkIfPurchaseExists(string product)
        {
            try
            {
                return purchasedTypes[product];
            }
            catch (Exception e)
            {
                if (e.Message == "The given key was not present in the dictionary.")
                {
                    addPurchase(product);
                }

                return false;
            }
        }

        public void setPurchase(string product, bool value)
        {
            // The indexer inserts a missing product or overwrites an existing flag; nothing is
            // persisted until SaveInGamePurchases runs.
            purchasedTypes[product] = value;
        }

        /// <summary>
        /// Same lookup as checkIfPurchaseExists: a missing product is added as false, and false is
        /// returned for every failure.
        /// </summary>
        public bool getPurchase(string product)
        {
            try
            {
                return purchasedTypes[product];
            }
            catch (Exception e)
            {
                if (e.Message == "The given key was not present in the dictionary.")
                {
                    addPurchase(product);
                    return false;
                }

                return false;
            }
        }
    }

    public class Options
    {
        /// <summary>
        /// Constants, so they belong to the type rather than to the instance state that gets saved.
        /// </summary>
        public const float MusicVolume = 0.2f;
        public const float SoundVolume = 0.08f;

        /// <summary>
        /// Music and sound both default to on for a new Options.
        /// </summary>
        bool isMusic = true;
        public bool IsMusic { get => this.isMusic; set => this.isMusic = value; }

        public bool IsSound { get; set; } = true;
    }

    /// <summary>
    /// Best move counts kept in two forms: per pack, where the outer list index is the pack id, and
    /// a flat list keyed only by level id.
    /// </summary>
    public class LevelsScores
    {
        public List<List<LevelScore>> packsLevelsScores;
        public List<LevelScore> levelsScores;

        public LevelsScores()
        {
            levelsScores = new List<LevelScore>();
            this.packsLevelsScores = new List<List<LevelScore>>();
        }

        /// <summary>
        /// Packs are filled in until packId is a valid index: with 1 pack and packId 3, packs 1, 2
        /// and 3 are added empty. A negative packId skips the loop and then fails at the indexer.
        /// </summary>
        public void AddLevelScore(int levelId, int packId, int moves)
        {
            // If the given pack doesn't exist, create empty pack
            while (packsLevelsScores.Count <= packId)
            {
                this.packsLevelsScores.Add(new List<LevelScore>());
            }

            var pack = packsLevelsScores[packId];

            var level = pack.Find(item => item.LevelId == levelId);
            if (level == null)
            {
                level = new LevelScore(levelId);
                pack.Add(level);
            }

            // Check if level has been played
            if (level.Moves == 0)
            {
                level.Moves = moves;
            }
            else
            {
                // A Moves value of 0 marks an unplayed level; otherwise the lower count wins.
                // Stored 12 with new 9 gives 9, and stored 12 with new 15 keeps 12.
                level.Moves = Math.Min(level.Moves, moves);
            }
        }

        /// <summary>
        /// Same best-score rule as the pack overload, applied to the flat list only.
        /// </summary>
        public void AddLevelScore(int levelId,  int moves)
        {
            var level = this.levelsScores.Find(item => item.LevelId == levelId);
            if (level == null)
            {
                level = new LevelScore(levelId);
                this.levelsScores.Add(level);
            }

            // Check if level has been played
            if (level.Moves == 0)
            {
                level.Moves = moves;
            }
            else
            {
                level.Moves = Math.Min(level.Moves, moves);
            }
        }

        /// <summary>
        /// Returns -1 when the pack index is out of range or the level has no record in that pack,
        /// otherwise the stored move count.
        /// </summary>
        public int GetLevelScore(int levelId, int packId)
        {
            // One of the packs don't exist?, return 
            if (packsLevelsScores.Count <= packId)
            {
                return -1;
            }

            var searchedLevel = packsLevelsScores[packId].Find(item => item.LevelId == levelId);
            if (searchedLevel == null)
            {
                return -1;
            }

            return searchedLevel.Moves;
        }

        /// <summary>
        /// Searches the flat list only; -1 means the level was never recorded there.
        /// </summary>
        public int GetLevelScore(int levelId)
        {
            var searchedLevel = levelsScores.Find(item => item.LevelId == levelId);

            if (searchedLevel == null)
            {
                return -1;
            }

            return searchedLevel.Moves;
        }

        /// <summary>
        /// Clears only the flat list; pack scores remain, and nothing is written until
        /// SaveLevelsScores runs.
        /// </summary>
        public void ResetLevelsScores()
        {
            levelsScores = new List<LevelScore>();
        }
    }

    [DataContract]
    public class LevelScore
    {
        public const float TwoGemThreshold = 1f;

        [DataMember]
        public int Moves { get; set; }

        /// <summary>
        /// Set only through the constructor, so a level's id stays fixed once it is recorded.
        /// </summary>
        [DataMember]
        public int LevelId { get; private set; }

        public LevelScore(int levelId)
        {
            this.LevelId = levelId;
        }
    }

    [DataContract]
    public class Statistics
    {
        [DataMember]
        public int LevelPlays { get; set; }

        [DataMember]
        public int LevelRestarted { get; set; }

        [DataMember]
        public bool ZoomTutorialSeen { get; set; }

        [DataMember]
        public bool ConnectionTutorialSeen { get; set; }

        /// <summary>
        /// Defaults used when no statistics are stored; LevelRestarted starts at 1 rather than 0.
        /// </summary>
        public Statistics()
        {
            this.LevelPlays = 0;
            this.LevelRestarted = 1;
            this.ZoomTutorialSeen = false;
            this.ConnectionTutorialSeen = false;
        }
    }
}
