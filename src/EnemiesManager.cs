using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Owns the active and inactive enemy pools and plays the waves loaded from the XML file.
/// </summary>
public class EnemiesManager : MonoBehaviour
{
    /// <summary>
    /// One group of a wave: which enemy type spawns, on which path, how many and after what delay.
    /// </summary>
    [System.Serializable]
    public class WaveGroup
    {
        /// <summary>
        /// Тип юнитов в группе.
        /// Какие должны быть юниты в группе.
        /// </summary>
        public EnemyTypeData m_type;

        /// <summary>
        /// Путь, по которому будут начинать движение.
        /// </summary>
        public BasePath m_path;

        /// <summary>
        /// Количество юнитов в группе.
        /// Сколько юнитов должны появиться в игре.
        /// </summary>
        public int m_count;

        /// <summary>
        /// Сколько осталось спавнить с этой группы
        /// </summary>
        public int m_spawnsLeft;

        /// <summary>
        /// Time from wave start before spawn.
        /// Время от начала волны до появления этой группы.
        /// </summary>
        public float m_timeLeftBeforeSpawn;

        /// <summary>
        /// m_spawnsLeft takes whatever m_count holds when the object is constructed.
        /// </summary>
        public WaveGroup()
        {
            m_spawnsLeft = m_count;
        }
    }

    [System.Serializable]
    public class Wave
    {
        public List<WaveGroup> m_groups;

        /// <summary>
        /// После того, как в игре останется столько юнитов,
        /// будет вычислено время для следующей волны,
        /// чтобы она инициализировалась ровно тогда,
        /// когда погибнут эти юниты.
        /// </summary>
        public int m_enemiesLeftBeforeSwitch;

        /// <summary>
        /// Minimal and maximal rest time between two waves. Measured in seconds.
        /// Минимальное и максимальное время между волнами.
        /// </summary>
        public int m_peaceTime,
                   m_warTime;

        /// <summary>
        /// Сколько одновременно юнитов может стрелять и кидать гранаты.
        /// </summary>
        public int m_shootersCount;

        /// <summary>
        /// Вероятность произведения взрыва.
        /// </summary>
        public int m_grenadeTimer;

        /// <summary>
        /// Находится ли волна развернутой или свернутой в открытой области.
        /// </summary>
        public bool m_folded;

        /// <summary>
        /// Название волны.
        /// </summary>
        public string m_name;

        public Wave()
        {
            m_groups = new List<WaveGroup>();
        }
    }

    /// <summary>
    /// Range used when collecting covers around enemies.
    /// </summary>
    public float m_coverCollectionRange;

    /// <summary>
    /// Distance within which enemies count as close.
    /// </summary>
    public float m_enemiesCloseRange;

    /// <summary>
    /// Файл с разметкой в XML, в котором доступны эти типы верников, откуда они будут и когда появляться.
    /// </summary>
    public string m_wavesFilename;

    public AudioClip m_helicopterSound;
    public AudioClip m_helicopterShotSound;
    public GameObject m_humanHitEffectPrefab;
    public GameObject m_machineHitEffectPrefab;
    public GameObject m_helicopterHitEffectPrefab;

    public GameObject m_jeepDestroyedPrefab;
    public GameObject m_heliDestroyedPrefab;
    public GameObject m_tankDestroyedPrefab;

    private EnemiesManagerData m_enemiesManagerData;

    /// <summary>
    /// Пул неактивных юнитов.
    /// </summary>
    private List<EnemyInstance> m_inactiveEnemies;

    /// <summary>
    /// Пул активных юнитов.
    /// </summary>
    private List<EnemyInstance> m_activeEnemies;

    /// <summary>
    /// Shared instance that the other enemy scripts reach the manager through.
    /// </summary>
    public static EnemiesManager Instance;

    /// <summary>
    /// Interval in seconds for supply box drops; m_curBoxDropDeltaTime is the time tracked against
    /// it.
    /// </summary>
    private float m_boxDropTime = 10f;
    private float m_curBoxDropDeltaTime = 0f;

    public void Awake()
    {
    }

    public void Start()
    {
    }

    private void ShowWaveNumber()
    {
    }

    private void FillEnemiesPoolFromChilds()
    {
    }

    public void Update()
    {
    }

    public void ActivateEnemy(EnemyInstance enemy)
    {
    }

    public void DeactivateEnemy(EnemyInstance enemy)
    {
    }

    public void AlertAllEnemies()
    {
    }

    private void CreateEnemiesPool()
    {
    }

    private void CreatePoolEnemyInstance(EnemyTypeData enemyType, int enemyCount)
    {
    }

    private void CreateEnemyInstance(EnemyTypeData enemyType)
    {
    }

    private void FreePoolFromObsoleteEnemies()
    {
    }

    private void RemoveEnemyFromPool(EnemyInstance enemy)
    {
    }

    /// <summary>
    /// Будет вызван при каждом появлении новой группы юнитов.
    /// </summary>
    private void SpawnEnemiesWave()
    {
    }

    private void UpdateEnemiesWaves()
    {
    }

    public void OnCoverDestroyed(GameObject cover)
    {
    }

    public void ResetWaves()
    {
    }

    /// <summary>
    /// Вызывается при загрузке уровня перед тем, как уровень полностью загрузится
    /// </summary>
    /// <param name="wavesNames">
    /// Имена XML из категории Waves
    /// </param>
    public void LoadFromXML(string[] wavesNames)
    {
    }

    /// <summary>
    /// Releases the firing ticket held by the given enemy.
    /// </summary>
    public void UnregisterFiringTicket(EnemyInstance enemy)
    {
    }

    private void AssignPropertiesFromWave(Wave wave)
    {
    }

    private void DenyGrenadeThrowing(float byTime)
    {
    }

    public void GrenadeThrowed()
    {
    }

    /// <summary>
    /// Парсинг полной иерархии волн, их групп, которые содержат в себе типы юнитов.
    /// </summary>
    private void LoadEnemiesDataFromXML()
    {
    }

    /// <summary>
    /// Enemies that currently hold a firing ticket.
    /// </summary>
    private readonly List<EnemyInstance> m_firingTickets = new List<EnemyInstance>();
    private bool m_shootingAllowed;

    public float m_warTime;
    public float m_peaceTime;
    public int m_maxShootingCount;

    /// <summary>
    /// Waves queued for this level, with m_currentWaveID and m_currentWave pointing at the one in
    /// play.
    /// </summary>
    private List<Wave> m_wavesToPlay = null;
    private int m_currentWaveID;
    private Wave m_currentWave;

    private bool m_grenadeAllowed;

    /// <summary>
    /// XML nodes of enemy types, stored in a non-generic Hashtable.
    /// </summary>
    private readonly Hashtable m_enemiesXmlNodes = new Hashtable();
}
