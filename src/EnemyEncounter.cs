/*
 * Pairs an Enemy asset with an extra LootTable and a flag for overriding the enemy's own table.
 * The values are set in the inspector and only read here.
 */
using UnityEngine;

[System.Serializable]
public class EnemyEncounter
{
    [SerializeField] Enemy enemy;
    [SerializeField] LootTable extraLoot;
    [SerializeField] bool overrideNormalLootTable;

    public Enemy _enemy { get { return enemy; } }
    public LootTable _extraLoot { get { return extraLoot; } }
    public bool _overrideNormalLootTable { get { return overrideNormalLootTable; } }
}
