/*
 * Runs a level's enemy waves. It loads waves and enemy types from an XML resource, keeps a pool of
 * enemy objects, spawns groups as wave time passes, and switches waves when few enemies remain.
 * LoadFromXML must run before Start, because Start does nothing while m_wavesToPlay is null. Start
 * pools existing children, tops the pool up for the largest group of each type, and starts wave 0.
 * Update advances wave time, spawns groups, checks the switch condition, and periodically asks an
 * ESDManager to drop a supply box. Enemies move between the inactive and active lists; the manager
 * also limits how many may shoot at once and shares one grenade cooldown.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using UnityEngine;

public class EnemiesManager : MonoBehaviour
{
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
        /// m_count still holds its default of 0 when this runs, so m_spawnsLeft starts at 0. The
        /// XML loader and ResetWaves copy the real count afterwards.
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

    public float m_coverCollectionRange;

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

    public static EnemiesManager Instance;

    private float m_boxDropTime = 10f;
    private float m_curBoxDropDeltaTime = 0f;

    public void Awake()
    {
        Instance = this;
        // Shared prefabs and sounds come from an EnemiesManagerData asset in Resources; enemies
        // reach it through Data.
        m_enemiesManagerData = (EnemiesManagerData)Resources.Load("EnemiesManagerData", typeof(EnemiesManagerData));
        m_inactiveEnemies = new List<EnemyInstance>();
        m_activeEnemies = new List<EnemyInstance>();
    }

    public void Start()
    {
        // Waves only come from LoadFromXML. Without it no pool is built and m_currentWave stays
        // null, so Update returns at once.
        if (m_wavesToPlay == null)
            return;
        // Children are pooled first so that CreatePoolEnemyInstance counts them and only creates
        // the shortfall.
        FillEnemiesPoolFromChilds();
        CreateEnemiesPool();
        ResetWaves();
    }

    public EnemiesManagerData Data { get { return m_enemiesManagerData; } }

    public bool GrenadeAllowed { get { return m_grenadeAllowed; } }

    private void ShowWaveNumber()
    {
        // Wave numbers are shown 1-based, so the first wave (ID 0) appears as 1.
        Debug.Log(string.Format(TextManager.GetString("MSG_WAVE"), m_currentWaveID + 1));
        AudioManager.Play(m_enemiesManagerData.m_waveStartSounds[Random.Range(0, m_enemiesManagerData.m_waveStartSounds.Length)]);
    }

    private void FillEnemiesPoolFromChilds()
    {
        // Only direct children that carry an EnemyInstance join the pool.
        foreach (Transform child in transform)
            if (child.GetComponent<EnemyInstance>() != null)
                m_inactiveEnemies.Add(child.GetComponent<EnemyInstance>());
    }

    public void Update()
    {
        if (m_currentWave == null)
            return;
        // Grenades become allowed again once Time.time passes the point set by
        // DenyGrenadeThrowing.
        m_grenadeAllowed = Time.time >= m_grenadeDeniedUntil;
        UpdateEnemiesWaves();
        // The box timer runs while a wave is set, including its rest period. With m_boxDropTime
        // 10, a drop is requested every 10 seconds, and DropBox may still decline.
        if ((m_curBoxDropDeltaTime += Time.deltaTime) < m_boxDropTime)
            return;
        m_curBoxDropDeltaTime = 0f;
        // Nothing happens when the scene has no ESDManager.
        if (FindObjectOfType(typeof(ESDManager)) != null)
            ((ESDManager)FindObjectOfType(typeof(ESDManager))).DropBox();
    }

    /// <summary>
    /// OnSpawn is sent after the object is enabled. It has no DontRequireReceiver option, so a
    /// component on the enemy is expected to handle it and reset its state.
    /// </summary>
    public void ActivateEnemy(EnemyInstance enemy)
    {
        m_inactiveEnemies.Remove(enemy);
        m_activeEnemies.Add(enemy);
        enemy.gameObject.SetActive(true);
        Debug.Log(enemy.name + " spawns (" + enemy.GetEnemyType().m_threatStatus + ")");
        enemy.gameObject.SendMessage("OnSpawn");
    }

    /// <summary>
    /// Any firing ticket is released first, so a pooled enemy cannot keep a shooter slot.
    /// </summary>
    public void DeactivateEnemy(EnemyInstance enemy)
    {
        UnregisterFiringTicket(enemy);
        m_activeEnemies.Remove(enemy);
        m_inactiveEnemies.Add(enemy);
        enemy.gameObject.SetActive(false);
    }

    public void AlertAllEnemies()
    {
        // Only living active enemies are told to turn; objects without DoRotateToFacePlayer are
        // skipped.
        foreach (EnemyInstance enemy in m_activeEnemies)
            if (!enemy.IsDead())
                enemy.gameObject.SendMessage("DoRotateToFacePlayer", SendMessageOptions.DontRequireReceiver);
    }

    private void CreateEnemiesPool()
    {
        // Groups every wave group of every wave by enemy type and sizes the pool to the largest
        // single group of that type. Example: groups of 3 and 5 of one type in different waves
        // lead to 5 pooled enemies, not 8.
        foreach (IGrouping<EnemyTypeData, WaveGroup> groups in m_wavesToPlay.SelectMany(w => w.m_groups).GroupBy(g => g.m_type))
            CreatePoolEnemyInstance(groups.Key, groups.Max(g => g.m_count));
    }

    private void CreatePoolEnemyInstance(EnemyTypeData enemyType, int enemyCount)
    {
        // Counting starts at the number already pooled, so existing children count toward the
        // target.
        for (int i = m_inactiveEnemies.Count(e => e.GetEnemyType() == enemyType); i < enemyCount; i++)
            CreateEnemyInstance(enemyType);
    }

    private void CreateEnemyInstance(EnemyTypeData enemyType)
    {
        // A per-type counter gives unique object names, the type name followed by _1, _2 and so
        // on.
        m_createdCounts[enemyType] = m_createdCounts.TryGetValue(enemyType, out int created) ? created + 1 : 1;
        GameObject enemy = new GameObject(enemyType.name + "_" + m_createdCounts[enemyType]);
        // Created inactive, so the enemy stays out of play until ActivateEnemy enables it.
        enemy.SetActive(false);
        enemy.transform.parent = transform;
        // The type adds the instance, model and behaviour components this kind of enemy needs.
        enemyType.CreateComponents(enemy, this);
        m_inactiveEnemies.Add(enemy.GetComponent<EnemyInstance>());
        // The path stays null until a group claims this enemy in SpawnEnemiesWave.
        enemy.GetComponent<EnemyInstance>().Set(enemyType, null);
    }

    private void FreePoolFromObsoleteEnemies()
    {
        // Destroys pooled inactive enemies whose type appears in no wave from the current one
        // onward. ToArray takes a snapshot because RemoveEnemyFromPool changes the list during the
        // loop. Active enemies are never touched here.
        foreach (EnemyInstance enemy in m_inactiveEnemies.ToArray())
            if (!m_wavesToPlay.Skip(m_currentWaveID).Any(w => w.m_groups.Any(g => g.m_type == enemy.GetEnemyType())))
                RemoveEnemyFromPool(enemy);
    }

    private void RemoveEnemyFromPool(EnemyInstance enemy)
    {
        m_inactiveEnemies.Remove(enemy);
        Destroy(enemy.gameObject);
    }

    /// <summary>
    /// Будет вызван при каждом появлении новой группы юнитов.
    /// </summary>
    private void SpawnEnemiesWave()
    {
        // At most one enemy per group spawns per frame. A group is due once wave time reaches its
        // delay, and a new enemy is created when none of that type is pooled. If TryToPlace fails,
        // the enemy stays inactive, the count is kept, and the group tries again next frame.
        foreach (WaveGroup group in m_currentWave.m_groups)
        {
            if (group.m_spawnsLeft <= 0 || m_waveTime < group.m_timeLeftBeforeSpawn)
                continue;
            if (!m_inactiveEnemies.Any(e => e.GetEnemyType() == group.m_type))
                CreateEnemyInstance(group.m_type);
            EnemyInstance enemy = m_inactiveEnemies.First(e => e.GetEnemyType() == group.m_type);
            enemy.Set(group.m_type, group.m_path);
            if (!enemy.TryToPlace())
                continue;
            group.m_spawnsLeft--;
            ActivateEnemy(enemy);
        }
    }

    /// <summary>
    /// The mission, beside the manager, hears of each wave's end.
    /// </summary>
    private void UpdateEnemiesWaves()
    {
        // Wave time is negative during the rest before a wave. The wave number is shown on the
        // frame it moves from at or below zero to zero or above.
        float previousTime = m_waveTime;
        m_waveTime += Time.deltaTime;
        if (m_waveTime < 0f)
            return;
        if (previousTime <= 0f)
            ShowWaveNumber();
        SpawnEnemiesWave();
        bool last = m_currentWaveID == m_wavesToPlay.Count - 1;
        // Remaining enemies are the living active ones plus those not yet spawned. The last wave
        // ends only at zero; other waves switch once the count reaches m_enemiesLeftBeforeSwitch.
        // Example: with a threshold of 2, two living enemies and none unspawned, the next wave
        // starts while those two still fight.
        int left = m_activeEnemies.Count(e => !e.IsDead()) + m_currentWave.m_groups.Sum(g => g.m_spawnsLeft);
        if (left > (last ? 0 : m_currentWave.m_enemiesLeftBeforeSwitch))
            return;
        // SendMessage only reaches components on this manager's own GameObject.
        SendMessage("OnWaveEnd", SendMessageOptions.DontRequireReceiver);
        if (!last)
        {
            // The next wave is started before pruning, so FreePoolFromObsoleteEnemies checks types
            // from the new wave index onward.
            StartWave(m_currentWaveID + 1);
            FreePoolFromObsoleteEnemies();
            return;
        }
        // Clearing the current wave makes Update return early from now on, which also stops box
        // drops.
        m_currentWave = null;
        SendMessage("OnLastWaveEnd", SendMessageOptions.DontRequireReceiver);
    }

    private void StartWave(int waveID)
    {
        m_currentWaveID = waveID;
        m_currentWave = m_wavesToPlay[waveID];
        AssignPropertiesFromWave(m_currentWave);
        // Rest period before spawning. With peaceTime 5 and warTime 10, wave time starts between
        // -10 and -5 and spawning begins when it reaches 0.
        m_waveTime = -Random.Range(m_peaceTime, m_warTime);
    }

    public void OnCoverDestroyed(GameObject cover)
    {
        // Relayed to every active enemy, including ones that are dying.
        foreach (EnemyInstance enemy in m_activeEnemies)
            enemy.gameObject.SendMessage("OnCoverDestroyed", cover, SendMessageOptions.DontRequireReceiver);
    }

    public void ResetWaves()
    {
        // Restores every group's spawn count, then starts wave 0 with a new rest time.
        foreach (WaveGroup group in m_wavesToPlay.SelectMany(w => w.m_groups))
            group.m_spawnsLeft = group.m_count;
        StartWave(0);
    }

    /// <summary>
    /// Вызывается при загрузке уровня перед тем, как уровень полностью загрузится
    /// </summary>
    /// <param name="wavesNames">
    /// Имена XML из категории Waves
    /// </param>
    public void LoadFromXML(string[] wavesNames)
    {
        // One Wave per name, kept in the given order and filled by LoadEnemiesDataFromXML. A name
        // repeated in the list gives separate Wave objects read from the same XML node.
        m_wavesToPlay = wavesNames.Select(name => new Wave { m_name = name }).ToList();
        LoadEnemiesDataFromXML();
    }

    public void UnregisterFiringTicket(EnemyInstance enemy)
    {
        m_firingTickets.Remove(enemy);
    }

    /// <summary>
    /// At most m_maxShootingCount enemies hold tickets at once. A holder keeps its ticket, and
    /// keeps getting true, until it is unregistered. That happens when a soldier leaves Fire or
    /// when an enemy is deactivated.
    /// </summary>
    public bool RegisterFiringTicket(EnemyInstance enemy)
    {
        if (!m_firingTickets.Contains(enemy) && m_firingTickets.Count < m_maxShootingCount)
            m_firingTickets.Add(enemy);
        return m_firingTickets.Contains(enemy);
    }

    /// <summary>
    /// Copies the wave's timing to the manager and starts a grenade cooldown of the wave's
    /// grenadeTimer seconds from the wave's start.
    /// </summary>
    private void AssignPropertiesFromWave(Wave wave)
    {
        m_peaceTime = wave.m_peaceTime;
        m_warTime = wave.m_warTime;
        m_maxShootingCount = wave.m_shootersCount;
        DenyGrenadeThrowing(wave.m_grenadeTimer);
    }

    private void DenyGrenadeThrowing(float byTime)
    {
        m_grenadeAllowed = false;
        m_grenadeDeniedUntil = Time.time + byTime;
    }

    public void GrenadeThrowed()
    {
        // After any throw, no enemy may throw for the current wave's grenadeTimer seconds. When no
        // wave is set, the cooldown is zero.
        DenyGrenadeThrowing(m_currentWave != null ? m_currentWave.m_grenadeTimer : 0f);
    }

    /// <summary>
    /// Парсинг полной иерархии волн, их групп, которые содержат в себе типы юнитов.
    /// </summary>
    private void LoadEnemiesDataFromXML()
    {
        XmlDocument doc = new XmlDocument();
        // The text resource named by m_wavesFilename is parsed. Every enemy node anywhere in it is
        // indexed by its name attribute, and a later node with the same name replaces an earlier
        // one.
        doc.LoadXml(((TextAsset)Resources.Load(m_wavesFilename, typeof(TextAsset))).text);
        foreach (XmlNode node in doc.SelectNodes("//enemy"))
            m_enemiesXmlNodes[Item.ReadString(node, "name", "")] = node;
        // Each enemy type is built once per load and shared by every group that names it.
        // CreateEnemiesPool therefore groups by the same object reference.
        Dictionary<string, EnemyTypeData> types = new Dictionary<string, EnemyTypeData>();
        foreach (Wave wave in m_wavesToPlay)
        {
            XmlNode node = doc.SelectSingleNode("//wave[@name='" + wave.m_name + "']");
            // A missing attribute falls back to the given default, such as one shooter at a time.
            wave.m_enemiesLeftBeforeSwitch = Item.ReadInt(node, "enemiesLeftBeforeSwitch", 0);
            wave.m_peaceTime = Item.ReadInt(node, "peaceTime", 0);
            wave.m_warTime = Item.ReadInt(node, "warTime", 0);
            wave.m_shootersCount = Item.ReadInt(node, "shootersCount", 1);
            wave.m_grenadeTimer = Item.ReadInt(node, "grenadeTimer", 0);
            foreach (XmlNode groupNode in node.SelectNodes("group"))
            {
                string typeName = Item.ReadString(groupNode, "type", "");
                if (!types.ContainsKey(typeName))
                    types[typeName] = EnemyTypeData.FromXML((XmlNode)m_enemiesXmlNodes[typeName]);
                WaveGroup group = new WaveGroup();
                group.m_type = types[typeName];
                // The path is looked up in the scene by object name when the waves load.
                group.m_path = GameObject.Find(Item.ReadString(groupNode, "path", "")).GetComponent<BasePath>();
                group.m_count = Item.ReadInt(groupNode, "count", 1);
                // Set here because the WaveGroup constructor ran before m_count was known.
                group.m_spawnsLeft = group.m_count;
                group.m_timeLeftBeforeSpawn = Item.ReadFloat(groupNode, "timeLeftBeforeSpawn", 0f);
                wave.m_groups.Add(group);
            }
        }
    }

    /// <summary>
    /// Enemies currently allowed to shoot; see RegisterFiringTicket.
    /// </summary>
    private readonly List<EnemyInstance> m_firingTickets = new List<EnemyInstance>();
    private bool m_shootingAllowed;

    /// <summary>
    /// Copied from the current wave by AssignPropertiesFromWave.
    /// </summary>
    public float m_warTime;
    public float m_peaceTime;
    public int m_maxShootingCount;

    private List<Wave> m_wavesToPlay = null;
    private int m_currentWaveID;
    private Wave m_currentWave;

    private bool m_grenadeAllowed;
    private float m_grenadeDeniedUntil;

    private float m_waveTime;   // below 0 during the rest before the wave

    /// <summary>
    /// Maps an enemy name to its XML node; filled in LoadEnemiesDataFromXML and read when types are
    /// built.
    /// </summary>
    private readonly Hashtable m_enemiesXmlNodes = new Hashtable();

    /// <summary>
    /// Enemies made of each type in this level, so that names stay unique.
    /// </summary>
    private readonly Dictionary<EnemyTypeData, int> m_createdCounts = new Dictionary<EnemyTypeData, int>();
}
