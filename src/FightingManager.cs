/*
 * Runs the fight room flow. PrepareEncounter lists the enemies, binds each encounter to a free
 * portrait and an EnemyBattleInfo, selects the first one, and offers Fight and, when the room
 * allows it, Run Away. Each ProcessRound call has the player strike the selected enemy, then every
 * surviving enemy strike back. An enemy's death calls OnEnemyDeath, which removes the entry and
 * then either reselects a target or ends the fight with saving, loot and an End button. The
 * selected enemy is marked by its portrait button being non-interactable, and RemovePortrait
 * clears that mark when a portrait returns to the pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Runs turn-based fights. Each enemy is tracked by an EnemyBattleInfo linked to a pooled portrait.
/// </summary>
public class FightingManager : MonoBehaviour
{
    [SerializeField] private GameObject roomDescriptionPanel;
    [SerializeField] private GameObject roomNameTextGO;

    [SerializeField] private GameObject fightingPanel;
    [SerializeField] private Scrollbar fightingTextScrollBar;
    [SerializeField] private TextMeshProUGUI fightingSituationText;
    [SerializeField] private TextMeshProUGUI currentRoundText;


    [SerializeField] private GameObject enemyPortraitsPanel;
    [SerializeField] private EnemyPortraitUI[] enemyPortraits;


    /// <summary>
    /// Shown as "Round N". It is reset to 1 for each encounter and advanced only while the player
    /// is still alive after a round.
    /// </summary>
    int currentRound = 1;
    /// <summary>
    /// Becomes true once OnEnemyDeath has removed every entry.
    /// </summary>
    private bool AreAllEnemiesDead => enemiesBattleInfos.Count == 0;
    /// <summary>
    /// Target of NormalAttack; after each death it moves to the first living enemy.
    /// </summary>
    [SerializeField] private EnemyBattleInfo selectedEnemy;

    /// <summary>
    /// Living enemies in encounter order; entries leave only through OnEnemyDeath.
    /// </summary>
    [SerializeField] private List<EnemyBattleInfo> enemiesBattleInfos = new List<EnemyBattleInfo>();
    /// <summary>
    /// Read again after the fight by FinishFight and GivePlayerLoot.
    /// </summary>
    private FightRoom currentFightRoom;



    public static FightingManager Instance;
    private void Awake()
    {
        Instance = this;
    }

    public void PrepareEncounter(FightRoom fightRoomToLoad)
    {
        currentFightRoom = fightRoomToLoad;

        // Clearing the log first makes DisplayFightText treat the opening line as the first
        // message.
        fightingSituationText.text = "";
        DisplayFightText("Fight has started.");
        currentRound = 1;
        currentRoundText.text = "Round " + currentRound;
        RoomUILoader.Instance.DisplayMessage(null, "You will fight:");
        List<string> enemyNames = new List<string>();
        for (int i = 0; i < currentFightRoom._enemyEncounters.Count; i++)
        {
            enemyNames.Add(currentFightRoom._enemyEncounters[i]._enemy.name);
        }
        List<string> listToDisplay = StringArranger.GetNamesNumberedGeneric(enemyNames);
        for (int i = 0; i < listToDisplay.Count; i++)
        {
            RoomUILoader.Instance.DisplayMessage(null, "- " + listToDisplay[i], 1);
        }

        // Portraits still held by the previous encounter's enemies go back to the pool before new
        // ones are taken.
        foreach (EnemyBattleInfo enemyBattleInfo in enemiesBattleInfos)
        {
            RemovePortrait(enemyBattleInfo);
        }

        enemiesBattleInfos = new List<EnemyBattleInfo>();
        // Each encounter takes one portrait, so a room's encounter count should not exceed
        // enemyPortraits.Length.
        for (int i = 0; i < currentFightRoom._enemyEncounters.Count; i++)
        {
            EnemyPortraitUI portraitOfThisEnemy = GetAnEnemyPortrait();
            portraitOfThisEnemy.SetPortrait(currentFightRoom._enemyEncounters[i]);

            enemiesBattleInfos.Add(new EnemyBattleInfo(portraitOfThisEnemy, currentFightRoom._enemyEncounters[i]._enemy));
        }

        // Index 0 is read here, so the room needs at least one encounter; the disabled portrait
        // button marks the selection.
        selectedEnemy = enemiesBattleInfos[0];
        enemiesBattleInfos[0].enemyPortraitOfThisEnemy.GetComponent<Button>().interactable = false;

        RoomUILoader.Instance.AddButton("Fight", StartFight);
        if (currentFightRoom._canAvoidFight)
        {
            RoomUILoader.Instance.AddButton("Run Away", RunAway);
        }

        // This runs when the encounter is prepared, before the player chooses to fight or run.
        currentFightRoom._addStatToCharacter.TryAddStat();
    }

    private void StartFight()
    {
        SetFightingUI(true);
        RoomUILoader.Instance.ResetButtons();
    }

    private void RunAway()
    {
        SetFightingUI(false);
        // The battle entries and portraits stay in place until the next PrepareEncounter frees
        // them.
        RoomManager.Instance.GoBackToPreviousRoom();
    }

    /// <summary>
    /// Hands out the first free portrait in array order and activates it; when none is free it logs
    /// a warning and returns null.
    /// </summary>
    private EnemyPortraitUI GetAnEnemyPortrait()
    {
        for (int i = 0; i < enemyPortraits.Length; i++)
        {
            if (!enemyPortraits[i].isThisPortraitTaken)
            {
                enemyPortraits[i].gameObject.SetActive(true);
                enemyPortraits[i].isThisPortraitTaken = true;
                return enemyPortraits[i];
            }
        }
        Debug.LogWarning("Not enough enemy portraits available");
        return null;
    }

    /// <summary>
    /// true shows the fight panel, the portraits and the round label and hides the room name and
    /// description; false reverses all five.
    /// </summary>
    public void SetFightingUI(bool value)
    {
        roomNameTextGO.gameObject.SetActive(!value);
        roomDescriptionPanel.SetActive(!value);
        fightingPanel.SetActive(value);
        enemyPortraitsPanel.SetActive(value);
        currentRoundText.gameObject.SetActive(value);
    }

    /// <summary>
    /// The player acts first, so an enemy killed this turn never attacks. If that kill empties the
    /// list, FinishFight has already run and the round stops here.
    /// </summary>
    public void ProcessRound()
    {
        fightingSituationText.text = "";
        PlayerTurn();

        if (AreAllEnemiesDead)
        {
            return;
        }

        EnemiesTurn();

        // The round counter stays unchanged once the player's health is 0 or below.
        if(CharacterStats.Instance._health > 0)
        {
            StartNextRound();
        }
    }

    private void PlayerTurn()
    {
        NormalAttack();
    }

    private void NormalAttack()
    {
        int attackValue = CharacterStats.Instance._attack;
        DisplayFightText("You attacked: " + selectedEnemy.enemyName + " for " + attackValue + " damage", 1);
        selectedEnemy.TakeDamage(attackValue);
    }



    private void StartNextRound()
    {
        currentRound++;
        currentRoundText.text = "Round " + currentRound;
    }

    private void EnemiesTurn()
    {
        if (AreAllEnemiesDead)
        {
            return;
        }

        foreach(EnemyBattleInfo enemyBattleInfo in enemiesBattleInfos)
        {
            enemyBattleInfo.AttackPlayer();
        }


    }

    /// <summary>
    /// Called from EnemyBattleInfo.TakeDamage when health reaches zero or below.
    /// </summary>
    public void OnEnemyDeath(EnemyBattleInfo deadEnemy)
    {
        DisplayFightText(deadEnemy.enemyName + " died", 1);

        // Freeing the portrait also restores its button, which clears the selection mark of a dead
        // selected enemy.
        RemovePortrait(deadEnemy);
        enemiesBattleInfos.Remove(deadEnemy);

        if (AreAllEnemiesDead)
        {
            FinishFight();
        }
        else
        {
            // The next target is the first remaining enemy; for example, killing the first of
            // three selects the former second.
            selectedEnemy = enemiesBattleInfos[0];
            selectedEnemy.enemyPortraitOfThisEnemy.GetComponent<Button>().interactable = false;
        }
    }

    private void RemovePortrait(EnemyBattleInfo enemyInfo)
    {
        enemyInfo.enemyPortraitOfThisEnemy.gameObject.SetActive(false);
        enemyInfo.enemyPortraitOfThisEnemy.isThisPortraitTaken = false;
        enemyInfo.enemyPortraitOfThisEnemy.GetComponent<Button>().interactable = true;
    }

    private void FinishFight()
    {
        SetFightingUI(false);

        // Records the current room's fight data as cleared through SaveRoomData.
        SaveRoomData.Instance.SaveFightingRoomData(RoomManager.Instance._currentRoom._fightRoomData, true);

        RoomUILoader.Instance.ResetRoomDescription();
        RoomUILoader.Instance.ResetButtons();
        RoomUILoader.Instance.DisplayMessage(null, "You cleared the room");
        GivePlayerLoot();

        Button leaveFightRoomButton = RoomUILoader.Instance.GetAButton();
        RoomUILoader.Instance.ChangeButtonText(leaveFightRoomButton, "End");
        // Listeners run in the order they were added, so the current room's UI reloads before any
        // move to _roomToGoTo.
        leaveFightRoomButton.onClick.AddListener(() => RoomUILoader.Instance.LoadRoomUI(RoomManager.Instance._currentRoom));

        if (currentFightRoom._OnClearGoToRoom)
        {
            leaveFightRoomButton.onClick.AddListener(() => RoomManager.Instance.LoadRoom(currentFightRoom._roomToGoTo));
        }
    }

    public void DisplayFightText(string message)
    {
        // The first message gets one leading newline and later ones get two, leaving a blank line
        // between messages: "" becomes "\nA", then "\nA\n\nB".
        fightingSituationText.text += fightingSituationText.text == "" ? "\n" : "\n\n";
        fightingSituationText.text += message;
    }

    public void DisplayFightText(string message, float scrollBarValue)
    {
        fightingSituationText.text += fightingSituationText.text == "" ? "\n" : "\n\n";
        fightingSituationText.text += message;
        // The value is set now and again 0.1 seconds later through KeepScrollBarTo, once the
        // longer text has had time to update the layout.
        fightingTextScrollBar.value = scrollBarValue;
        StartCoroutine(KeepScrollBarTo(scrollBarValue));
    }
    IEnumerator KeepScrollBarTo(float scrollBarValue)
    {
        yield return new WaitForSeconds(0.1f);
        fightingTextScrollBar.value = scrollBarValue;
    }

    /// <summary>
    /// For every encounter the extra loot always drops, and the enemy's own loot table drops as
    /// well unless that encounter overrides it.
    /// </summary>
    private void GivePlayerLoot()
    {
        RoomUILoader.Instance.DisplayMessage(null, "Looted:",1);
        for (int i = 0; i < currentFightRoom._enemyEncounters.Count; i++)
        {
            currentFightRoom._enemyEncounters[i]._extraLoot.DropItems();
            if (!currentFightRoom._enemyEncounters[i]._overrideNormalLootTable)
            {
                currentFightRoom._enemyEncounters[i]._enemy._lootTable.DropItems();
            }
        }
    }

    /// <summary>
    /// Re-enables the old selection's portrait button, then finds the entry that owns the clicked
    /// portrait; Array.Find yields null when no entry does.
    /// </summary>
    public void SelectThisEnemyPortrait(EnemyPortraitUI enemyToSelect)
    {
        selectedEnemy.enemyPortraitOfThisEnemy.GetComponent<Button>().interactable = true;
        selectedEnemy = System.Array.Find(enemiesBattleInfos.ToArray(), 
            dummyFind=> dummyFind.enemyPortraitOfThisEnemy == enemyToSelect);
    }
}
