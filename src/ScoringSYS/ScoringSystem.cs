/*
 * Counts the moves and score of one round and shows them on text meshes, ending the round when the
 * move count reaches maxMoves. Grid events drive it: slides and row or column destroys each add
 * one move, destroyed icons are tallied per sprite id, and adjacent-icon destroys also earn combo
 * points. At the end it saves a new best score, sets the game state, and after one second raises
 * GameEnd, clears the grid and shows the end screen with per-sprite stats. All state is static and
 * reached through _instance, so Awake must run before any handler or static method, and
 * RestartGame resets the state for a new round.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Holoville.TheHateCombinator.EventSYS;
using Holoville.TheHateCombinator.EventSYS.Events;
using Holoville.TheHateCombinator.Screens;
using Holoville.TheHateCombinator.Data;
using Holoville.TheHateCombinator.Enums;
using Holoville.TheHateCombinator.GridSYS;

namespace Holoville.TheHateCombinator.ScoringSYS
{
    public class ScoringSystem : UnityEngine.MonoBehaviour {
        public int maxMoves = 50;
        public int basicPointXIcon = 1000;
        public float mostHatedMultiplier = 1.5f;
        public EndScreen endScreenPrefab;
        public DeathIcon deathIconPrefab;
        public tk2dSprite mostHatedIcon0;
        public tk2dSprite mostHatedIcon1;
        public tk2dTextMesh movesTM;
        public tk2dTextMesh currentScoreTM;
        public tk2dTextMesh prevScoreTM;

        /// <summary>
        /// These statics are not tied to one component instance; only RestartGame empties them, so
        /// stats carry on until that event arrives.
        /// </summary>
        static readonly List<int> _MostHatedSpriteIds = new List<int>();
        static readonly Dictionary<int, int> _totDestroyedBySpriteId = new Dictionary<int, int>();
        /// <summary>
        /// Points per sprite id; GetScore sums these values to get the current score.
        /// </summary>
        static readonly Dictionary<int, float> _totPointsBySpriteId = new Dictionary<int, float>();
        static int _highestCombo;
        static float _prevBestScore;
        static ScoringSystem _instance;

        #region Variables and Properties

        static int _fooExecutedMoves;
        /// <summary>
        /// Every write goes through the setter, so each ++executedMoves redraws the counter and may
        /// end the game.
        /// </summary>
        static int executedMoves
        {
            get { return _fooExecutedMoves; }
            set
            {
                _fooExecutedMoves = value;
                RefreshMoves();
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Replaces any earlier pair and shows both icons; it needs _instance, so it can only be
        /// called after Awake has run.
        /// </summary>
        public static void SetMostHated(int spriteId0, int spriteId1)
        {
            _MostHatedSpriteIds.Clear();
            _MostHatedSpriteIds.Add(spriteId0);
            _MostHatedSpriteIds.Add(spriteId1);
            _instance.mostHatedIcon0.gameObject.SetActive(true);
            _instance.mostHatedIcon1.gameObject.SetActive(true);
            _instance.mostHatedIcon0.spriteId = spriteId0;
            _instance.mostHatedIcon1.spriteId = spriteId1;
        }

        #endregion

        #region MonoBehaviour Methods

        void Awake()
        {
            _instance = this;
            // Subscribed in Awake, once the instance is set, so the first RestartGame reaches it
            // whichever Start runs first, and removed in OnDestroy so a destroyed object is not
            // called later.
            EventSystem.MainAction += MainActionHandler;
            EventSystem.GridAction += GridHandler;
        }

        void Start()
        {
            LoadPrevScore();
            RefreshScore();
            RefreshMoves();
        }

        void OnDestroy()
        {
            EventSystem.MainAction -= MainActionHandler;
            EventSystem.GridAction -= GridHandler;
        }

        #endregion

        #region Helpers

        static void LoadPrevScore()
        {
            // With no saved value, _prevBestScore keeps what it held before, which is 0 on a first
            // run.
            if (ES2.Exists(SaveId.HighestScore))
                _prevBestScore = ES2.Load<float>(SaveId.HighestScore);
            RefreshPrevScore();
        }

        static void RefreshPrevScore()
        {
            // The "n0" format rounds to whole numbers and adds group separators, so 12000 shows as
            // "12,000" in an English culture.
            _instance.prevScoreTM.text = _prevBestScore.ToString("n0");
            _instance.prevScoreTM.Commit();
        }

        static void RefreshScore()
        {
            float sc = GetScore();
            _instance.currentScoreTM.text = sc.ToString("n0");
            _instance.currentScoreTM.Commit();
        }

        static void RefreshMoves()
        {
            // For example, 12 moves with maxMoves 50 shows "12/50".
            _instance.movesTM.text = executedMoves + "/" + _instance.maxMoves;
            _instance.movesTM.Commit();
            // Every setter call runs this check, so only the move that reaches the limit calls
            // EndGame.
            if (executedMoves == _instance.maxMoves) EndGame();
        }

        static void ShowComboScore(int combo, float turnScore, int spriteId, bool isMostHated)
        {
            // Each combo spawns its own DeathIcon, which animates the points and destroys itself.
            DeathIcon inst = (Instantiate(_instance.deathIconPrefab.gameObject) as UnityEngine.GameObject).GetComponent<DeathIcon>();
            inst.AnimateAndDestroy(spriteId, turnScore, combo, isMostHated);
        }

        static void StoreDestroyedSpriteIds(List<int> spriteIds)
        {
            // A sprite id that appears several times in one list is counted once for each
            // appearance.
            foreach (int id in spriteIds)
            {
                if (!_totDestroyedBySpriteId.ContainsKey(id))
                    _totDestroyedBySpriteId.Add(id, 0);
                ++_totDestroyedBySpriteId[id];
            }
        }

        static void AssignPointsForCombo(List<int> spriteIds)
        {
            int comboAmount = spriteIds.Count;
            if (comboAmount > _highestCombo) _highestCombo = comboAmount;
            // The whole combo is credited to the first id in the list, so the list must not be
            // empty.
            int spriteId = spriteIds[0];
            bool isMostHated = _MostHatedSpriteIds.IndexOf(spriteId) != -1;
            float powMult = 1;
            // powMult ends as 2^(count-1): for 3 icons it is 4, so turnScore is 1000*3*4 = 12000,
            // or 18000 if the sprite is most hated and the multiplier is 1.5.
            for (int i = 1; i < comboAmount; ++i) powMult *= 2;
            float turnScore = _instance.basicPointXIcon * comboAmount * powMult;
            if (isMostHated) turnScore *= _instance.mostHatedMultiplier;
            if (!_totPointsBySpriteId.ContainsKey(spriteId)) _totPointsBySpriteId.Add(spriteId, 0);
            _totPointsBySpriteId[spriteId] += turnScore;
            ShowComboScore(comboAmount, turnScore, spriteId, isMostHated);
            RefreshScore();
        }

        static void EndGame()
        {
            float sc = GetScore();
            // The best score is saved only when strictly beaten; a tie leaves the stored value
            // alone.
            if (sc > _prevBestScore)
            {
                _prevBestScore = sc;
                ES2.Save(sc, SaveId.HighestScore);
            }
            Vars.gameState = GameState.GameplayEnd;
            // The coroutine runs on the component because a static method cannot start one itself.
            _instance.StartCoroutine(_instance.EndGameCoroutine());
        }

        IEnumerator EndGameCoroutine()
        {
            // Waiting one second lets the last combo animation play before GameEnd fires and the
            // grid clears.
            yield return new UnityEngine.WaitForSeconds(1);
            EventSystem.OnMainAction(new BasicEvent(EType.GameEnd));
            // Clear grid
            GridSystem.ClearGrid();

            // Instanciate end screen with score and best stats infos
            
            // Biggest collected points amount
            int maxScoreSpriteId = 0;
            // Starting at -1 lets any total, even 0, win; with no entries the screen gets -1 and
            // sprite id 0, and on a tie the first entry the dictionary yields is kept.
            float maxScoreT = -1;
            foreach (KeyValuePair<int, float> kvp in _totPointsBySpriteId) {
                if (kvp.Value > maxScoreT) {
                    maxScoreT = kvp.Value;
                    maxScoreSpriteId = kvp.Key;
                }
            }
            // Biggest amount destroyed
            int maxCollectedSpriteId = 0;
            int maxCollectedT = -1;
            foreach (KeyValuePair<int, int> kvp in _totDestroyedBySpriteId) {
                if (kvp.Value > maxCollectedT) {
                    maxCollectedT = kvp.Value;
                    maxCollectedSpriteId = kvp.Key;
                }
            }
            // The end screen calls GetScore again, which gives the same total as in EndGame
            // because nothing changes it in between.
            EndScreen scr = (Instantiate(endScreenPrefab.gameObject) as UnityEngine.GameObject).GetComponent<EndScreen>();
            scr.AnimateIn(GetScore(), _highestCombo, maxCollectedT, maxCollectedSpriteId, maxScoreT, maxScoreSpriteId);
        }

        static float GetScore()
        {
            // With no points recorded the result is 0.
            float sc = 0;
            foreach (float f in _totPointsBySpriteId.Values) {
                sc += f;
            }
            return sc;
        }

        #endregion

        #region Event Handlers

        static void MainActionHandler(BasicEvent e)
        {
            switch (e.type) {
                case EType.RestartGame:
                    _totDestroyedBySpriteId.Clear();
                    _totPointsBySpriteId.Clear();
                    _MostHatedSpriteIds.Clear();
                    _highestCombo = 0;
                    RefreshScore();
                    RefreshPrevScore();
                    // Setting the property also redraws the counter; it runs after the score
                    // refresh so the display shows an empty round.
                    executedMoves = 0;
                    _instance.mostHatedIcon0.gameObject.SetActive(false);
                    _instance.mostHatedIcon1.gameObject.SetActive(false);
                    break;
            }
        }

        static void GridHandler(GridEvent e)
        {
            switch (e.type) {
                // A slide only costs a move and earns no points.
                case EType.GridRowSlide:
                case EType.GridColumnSlide:
                    ++executedMoves;
                    break;
                // Row and column destroys add to the per-sprite counts but award no points.
                case EType.GridRowDestroyed:
                case EType.GridColumnDestroyed:
                    StoreDestroyedSpriteIds(e.spriteIds);
                    ++executedMoves;
                    break;
                case EType.GridAdjacentIconsDestroyed:
                    StoreDestroyedSpriteIds(e.spriteIds);
                    AssignPointsForCombo(e.spriteIds);
                    ++executedMoves;
                    break;
            }
        }

        #endregion
    }
}
