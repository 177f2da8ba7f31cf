/*
 * Spawns the enemies of one level from prefabs loaded out of Resources, at two spawn transforms,
 * spawnPointsdx and spawnPointssx. Start reads inizio.livelloscelto, fills the enemy slot fields
 * and launches one of two self-restarting coroutine chains: creacav for numbered levels, or tempo
 * with infinito for level 0. Each chain backs off through aspetta or aspetta2 while 20 or more
 * objects tagged "nemici" exist. A one-shot principessa coroutine runs alongside. Update watches
 * gioco.gigantemorto and gioco.vittoria, sets fineliv and disables the component, and the chains
 * read fineliv when each step is entered.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Both spawn chains share the slot fields, spawnTime, fineliv and zoomattivato. Start assigns
/// every slot a level uses before it starts the chain that reads them, so a chain step never sees a
/// slot that Start has not yet loaded.
/// </summary>
public class EnemyManager : MonoBehaviour
{
    /// <summary>
    /// Set to zero in Start and raised by one for each foe that creacav or infinito creates.
    /// </summary>
    int creati;
    /// <summary>
    /// Its zoom() method is called once per component lifetime, right after the first foe of
    /// whichever chain runs, guarded by zoomattivato.
    /// </summary>
    public zoomcamera zoom;
    /// <summary>
    /// False until the first spawn. After that, neither creacav nor infinito calls zoom.zoom()
    /// again.
    /// </summary>
    bool zoomattivato;
    /// <summary>
    /// Start overwrites any value given here with the "principessa" prefab from Resources, and
    /// princisx gets "principessasx". principessa spawns princi at spawnPointsdx and princisx at
    /// spawnPointssx.
    /// </summary>
    public GameObject princi;
    public GameObject princisx;
    /// <summary>
    /// Slots enemy to enemy32 hold the prefabs Start picks per level. Odd slots are always spawned
    /// at spawnPointsdx, and even slots, whose loaded names end in "sx", at spawnPointssx, so each
    /// pair such as enemy/enemy2 or enemy3/enemy4 is one foe for the two sides. Numbered levels
    /// fill only enemy to enemy16, while level 0 fills all 32 for tempo.
    /// </summary>
    public GameObject enemy;
    public GameObject enemy2;
    public GameObject enemy3;
    public GameObject enemy4;
    public GameObject enemy5;
    public GameObject enemy6;
    public GameObject enemy7;
    public GameObject enemy8;
    public GameObject enemy9;
    public GameObject enemy10;
    public GameObject enemy11;
    public GameObject enemy12;
    public GameObject enemy13;
    public GameObject enemy14;
    public GameObject enemy15;
    public GameObject enemy16;
    public GameObject enemy17;
    public GameObject enemy18;
    public GameObject enemy19;
    public GameObject enemy20;
    public GameObject enemy21;
    public GameObject enemy22;
    public GameObject enemy23;
    public GameObject enemy24;
    public GameObject enemy25;
    public GameObject enemy26;
    public GameObject enemy27;
    public GameObject enemy28;
    public GameObject enemy29;
    public GameObject enemy30;
    public GameObject enemy31;
    public GameObject enemy32;
    /// <summary>
    /// This is the number of seconds creacav waits before each spawn. Every level that starts
    /// creacav overwrites the default of 3 in Start, and tempo never reads it.
    /// </summary>
    public float spawnTime = 3f;
    /// <summary>
    /// Grows by Time.deltaTime on every frame while the component is enabled; nothing in this class
    /// resets it.
    /// </summary>
    float timeLeft;
    /// <summary>
    /// The spawn transform for odd slots and for princi. Each spawned object takes both the
    /// position and the rotation of the transform it uses.
    /// </summary>
    public Transform spawnPointsdx;
    public Transform spawnPointssx;
    /// <summary>
    /// Once set, this stops the creacav, tempo and principessa chains the next time one of them is
    /// entered.
    /// </summary>
    bool fineliv;
    /// <summary>
    /// Holds the prefab creacav last picked for spawnPointsdx, and nemico2 holds the pick for
    /// spawnPointssx. Inside infinito these names are hidden by parameters of the same name, so
    /// infinito never reads or writes these fields.
    /// </summary>
    GameObject nemico1;
    GameObject nemico2;
    /// <summary>
    /// Disabling this component stops Update but does not stop coroutines that are already running.
    /// Only fineliv ends the creacav and tempo chains.
    /// </summary>
    private void Update()
    {
        // Both checks read the same two static flags. fineliv is therefore set in the same frame
        // in which the component is disabled, and no later Update is needed for the chains to see
        // it.
        if(gioco.gigantemorto || gioco.vittoria)
        {
            fineliv = true;
        }
        timeLeft += Time.deltaTime;
        if (gioco.gigantemorto||gioco.vittoria)
        {
            // GetComponent returns the first EnemyManager on this GameObject, which is this one
            // when only one is attached. Once it is disabled, Update stops running, so fineliv has
            // to be set above before this line.
            gameObject.GetComponent<EnemyManager>().enabled = false;
        }
    }
    /// <summary>
    /// Runs once. It loads the princess prefabs and starts principessa for every level, then
    /// chooses the level's foes from inizio.livelloscelto and starts at most one spawn chain.
    /// </summary>
    void Start()
    {
        // Resources.Load returns null when no asset exists at the given path, and Instantiate
        // throws when given a null prefab. Every name loaded in Start must therefore match an
        // asset under a Resources folder.
        princi = (GameObject)Resources.Load("principessa");
        princisx = (GameObject)Resources.Load("principessasx");
        // It is started before the level check, so the princess can appear in every level,
        // including 5, 10, 15 and 20, which start no spawn chain.
        StartCoroutine("principessa");


        creati = 0;
        // Level 0 fills all 32 slots and runs tempo, which picks foes by inizio.morti rather than
        // by a fixed list. This if is separate from the chain below, and that chain has no branch
        // for 0, so only this block runs for level 0.
        if (inizio.livelloscelto == 0)
        {
            this.enemy = (GameObject)Resources.Load("contadino");
            this.enemy2 = (GameObject)Resources.Load("contadinosx");
            this.enemy3 = (GameObject)Resources.Load("corvo");
            enemy4 = (GameObject)Resources.Load("corvosx");
            enemy5 = (GameObject)Resources.Load("contadino2");
            enemy6 = (GameObject)Resources.Load("contadino2sx");
            enemy7 = (GameObject)Resources.Load("cavalieremagro");
            enemy8 = (GameObject)Resources.Load("cavalieremagrosx");
            enemy9 = (GameObject)Resources.Load("cavlancia");
            enemy10 = (GameObject)Resources.Load("cavlanciasx");
            enemy11 = (GameObject)Resources.Load("cavrosso");
            enemy12 = (GameObject)Resources.Load("cavrossosx");
            enemy13 = (GameObject)Resources.Load("cavlanciaspada");
            enemy14 = (GameObject)Resources.Load("cavlanciaspadasx");
            enemy15 = (GameObject)Resources.Load("tronco");
            enemy16 = (GameObject)Resources.Load("troncosx");
            enemy17 = (GameObject)Resources.Load("catapulta");
            enemy18 = (GameObject)Resources.Load("catapultasx");
            enemy19 = (GameObject)Resources.Load("cammello");
            enemy20 = (GameObject)Resources.Load("cammellosx");
            enemy21 = (GameObject)Resources.Load("arabo");
            enemy22 = (GameObject)Resources.Load("arabosx");
            enemy23 = (GameObject)Resources.Load("trampoliere");
            enemy24 = (GameObject)Resources.Load("trampolieresx");
            enemy25 = (GameObject)Resources.Load("soldatoinverno");
            enemy26 = (GameObject)Resources.Load("soldatoinvernosx");
            enemy27 = (GameObject)Resources.Load("trampoliereinverno");
            enemy28 = (GameObject)Resources.Load("trampoliereinvernosx");
            enemy29 = (GameObject)Resources.Load("spartano");
            enemy30 = (GameObject)Resources.Load("spartanosx");
            enemy31 = (GameObject)Resources.Load("trampolieresparta");
            enemy32 = (GameObject)Resources.Load("trampolierespartasx");
            // tempo ignores spawnTime. Its waits are fixed per band of inizio.morti.
            StartCoroutine("tempo");

        }
        // For levels 1 to 20 exactly one branch of this chain runs. A value outside 0 to 20 loads
        // no slots and starts no chain. Each spawning branch sets inizio.uccisioni, fills enemy to
        // enemy16 in pairs whose second name ends in "sx", sets spawnTime and starts creacav.
        if (inizio.livelloscelto == 1)
        {
            inizio.uccisioni = 10;

            this.enemy = (GameObject)Resources.Load("contadino");
            this.enemy2 = (GameObject)Resources.Load("contadinosx");
            this.enemy3 = (GameObject)Resources.Load("contadino2");
            enemy4 = (GameObject)Resources.Load("contadino2sx");
            enemy5 = (GameObject)Resources.Load("corvo");
            enemy6 = (GameObject)Resources.Load("corvosx");
            // A prefab repeated across slots weights the draw in creacav. For level 1, the
            // spawnPointsdx side gets "contadino" for tipocav 0, 3, 4, 5, 6 and 7, a chance of 6
            // in 8, while "contadino2" and "corvo" get 1 in 8 each.
            enemy7 = (GameObject)Resources.Load("contadino");
            enemy8 = (GameObject)Resources.Load("contadinosx");
            enemy9 = (GameObject)Resources.Load("contadino");
            enemy10 = (GameObject)Resources.Load("contadinosx");
            enemy11 = (GameObject)Resources.Load("contadino");
            enemy12 = (GameObject)Resources.Load("contadinosx");
            enemy13 = (GameObject)Resources.Load("contadino");
            enemy14 = (GameObject)Resources.Load("contadinosx");
            enemy15 = (GameObject)Resources.Load("contadino");
            enemy16 = (GameObject)Resources.Load("contadinosx");
            // The first wait of level 1 is 13 seconds. creacav then sets spawnTime to 1 after the
            // first spawn, so foes appear at about 13 s, 14 s, 15 s and so on after Start while
            // fewer than 20 "nemici" exist.
            spawnTime = 13f;




            StartCoroutine("creacav");

        }
        else if (inizio.livelloscelto == 2)
        {
            inizio.uccisioni = 15;
            this.enemy = (GameObject)Resources.Load("contadino");
            this.enemy2 = (GameObject)Resources.Load("contadinosx");
            this.enemy3 = (GameObject)Resources.Load("cavalieremagro");
            enemy4 = (GameObject)Resources.Load("cavalieremagrosx");
            enemy5 = (GameObject)Resources.Load("corvo");
            enemy6 = (GameObject)Resources.Load("corvosx");
            enemy7 = (GameObject)Resources.Load("contadino2");
            enemy8 = (GameObject)Resources.Load("contadino2sx");
            enemy9 = (GameObject)Resources.Load("contadino2");
            enemy10 = (GameObject)Resources.Load("contadino2sx");
            enemy11 = (GameObject)Resources.Load("contadino");
            enemy12 = (GameObject)Resources.Load("contadinosx");
            enemy13 = (GameObject)Resources.Load("cavalieremagro");
            enemy14 = (GameObject)Resources.Load("cavalieremagrosx");
            enemy15 = (GameObject)Resources.Load("cavalieremagro");
            enemy16 = (GameObject)Resources.Load("cavalieremagrosx");
            // At 0.8 s per foe, the shortest gap of any level, the cap of 20 "nemici" is reached
            // in about 16 seconds if none are removed.
            spawnTime = 0.8f;
            StartCoroutine("creacav");

        }
        else if (inizio.livelloscelto == 3)
        {
            inizio.uccisioni = 20;
            this.enemy = (GameObject)Resources.Load("cavlancia");
            this.enemy2 = (GameObject)Resources.Load("cavlanciasx");
            this.enemy3 = (GameObject)Resources.Load("cavalieremagro");
            enemy4 = (GameObject)Resources.Load("cavalieremagrosx");
            enemy5 = (GameObject)Resources.Load("contadino2");
            enemy6 = (GameObject)Resources.Load("contadino2sx");
            enemy7 = (GameObject)Resources.Load("cavlancia");
            enemy8 = (GameObject)Resources.Load("cavlanciasx");
            enemy9 = (GameObject)Resources.Load("contadino");
            enemy10 = (GameObject)Resources.Load("contadinosx");
            enemy11 = (GameObject)Resources.Load("contadino"); ;
            enemy12 = (GameObject)Resources.Load("contadinosx");
            enemy13 = (GameObject)Resources.Load("trampoliere");
            enemy14 = (GameObject)Resources.Load("trampolieresx");
            enemy15 = (GameObject)Resources.Load("cavalieremagro");
            enemy16 = (GameObject)Resources.Load("cavalieremagrosx");
            spawnTime = 0.8f;
            StartCoroutine("creacav");
        }
        else if (inizio.livelloscelto == 4)
        {
            inizio.uccisioni = 35;
            this.enemy = (GameObject)Resources.Load("cavrosso");
            this.enemy2 = (GameObject)Resources.Load("cavrossosx");
            this.enemy3 = (GameObject)Resources.Load("corvo");
            enemy4 = (GameObject)Resources.Load("corvosx");
            enemy5 = (GameObject)Resources.Load("cavlanciaspada");
            enemy6 = (GameObject)Resources.Load("cavlanciaspadasx");
            enemy7 = (GameObject)Resources.Load("cavrosso");
            enemy8 = (GameObject)Resources.Load("cavrossosx");
            enemy9 = (GameObject)Resources.Load("cavlancia");
            enemy10 = (GameObject)Resources.Load("cavlanciasx");
            enemy11 = (GameObject)Resources.Load("cavrosso"); ;
            enemy12 = (GameObject)Resources.Load("cavrossosx");
            enemy13 = (GameObject)Resources.Load("trampoliere");
            enemy14 = (GameObject)Resources.Load("trampolieresx");
            enemy15 = (GameObject)Resources.Load("cavalieremagro");
            enemy16 = (GameObject)Resources.Load("cavalieremagrosx");
            spawnTime = 1.1f;
            StartCoroutine("creacav");
        }
        else if (inizio.livelloscelto == 5)
        {
            // Levels 5, 10, 15 and 20 only set inizio.uccisioni to 1. They load no slots and start
            // no spawn chain, so principessa is the only coroutine that can spawn anything there.
            inizio.uccisioni = 1;
        }
        else if (inizio.livelloscelto == 6)
        {
            inizio.uccisioni = 40;
            this.enemy = (GameObject)Resources.Load("tronco");
            this.enemy2 = (GameObject)Resources.Load("troncosx");
            this.enemy3 = (GameObject)Resources.Load("cavlanciaspada");
            enemy4 = (GameObject)Resources.Load("cavlanciaspadasx");
            enemy5 = (GameObject)Resources.Load("arabo");
            enemy6 = (GameObject)Resources.Load("arabosx");
            enemy7 = (GameObject)Resources.Load("cavrosso");
            enemy8 = (GameObject)Resources.Load("cavrossosx");
            enemy9 = (GameObject)Resources.Load("corvo");
            enemy10 = (GameObject)Resources.Load("corvosx");
            enemy11 = (GameObject)Resources.Load("cavrosso"); ;
            enemy12 = (GameObject)Resources.Load("cavrossosx");
            enemy13 = (GameObject)Resources.Load("cavalieremagro");
            enemy14 = (GameObject)Resources.Load("cavalieremagrosx");
            enemy15 = (GameObject)Resources.Load("cavrosso");
            enemy16 = (GameObject)Resources.Load("cavrossosx");
            spawnTime = 1.1f;
            StartCoroutine("creacav");
        }
        else if (inizio.livelloscelto == 7)
        {
            inizio.uccisioni = 45;
            this.enemy = (GameObject)Resources.Load("tronco");
            this.enemy2 = (GameObject)Resources.Load("troncosx");
            this.enemy3 = (GameObject)Resources.Load("cammello");
            enemy4 = (GameObject)Resources.Load("cammellosx");
            enemy5 = (GameObject)Resources.Load("cavlanciaspada");
            enemy6 = (GameObject)Resources.Load("cavlanciaspadasx");
            enemy7 = (GameObject)Resources.Load("cavrosso");
            enemy8 = (GameObject)Resources.Load("cavrossosx");
            enemy9 = (GameObject)Resources.Load("corvo");
            enemy10 = (GameObject)Resources.Load("corvosx");
            enemy11 = (GameObject)Resources.Load("cavrosso"); ;
            enemy12 = (GameObject)Resources.Load("cavrossosx");
            enemy13 = (GameObject)Resources.Load("cavrosso"); ;
            enemy14 = (GameObject)Resources.Load("cavrossosx");
            enemy15 = (GameObject)Resources.Load("arabo");
            enemy16 = (GameObject)Resources.Load("arabosx");
            spawnTime = 1.3f;
            StartCoroutine("creacav");
        }
        else if (inizio.livelloscelto == 8)
        {
            inizio.uccisioni = 45;
            this.enemy = (GameObject)Resources.Load("trampoliere");
            this.enemy2 = (GameObject)Resources.Load("trampolieresx");
            this.enemy3 = (GameObject)Resources.Load("tronco");
            enemy4 = (GameObject)Resources.Load("troncosx");
            enemy5 = (GameObject)Resources.Load("cavlanciaspada");
            enemy6 = (GameObject)Resources.Load("cavlanciaspadasx");
            enemy7 = (GameObject)Resources.Load("cavrosso");
            enemy8 = (GameObject)Resources.Load("cavrossosx");
            enemy9 = (GameObject)Resources.Load("corvo");
            enemy10 = (GameObject)Resources.Load("corvosx");
            enemy11 = (GameObject)Resources.Load("cammello"); ;
            enemy12 = (GameObject)Resources.Load("cammellosx");
            enemy13 = (GameObject)Resources.Load("cavrosso"); ;
            enemy14 = (GameObject)Resources.Load("cavrossosx");
            enemy15 = (GameObject)Resources.Load("arabo");
            enemy16 = (GameObject)Resources.Load("arabosx");
            spawnTime = 1.5f;
            StartCoroutine("creacav");
        }
        else if (inizio.livelloscelto == 9)
        {
            inizio.uccisioni = 50;
            this.enemy = (GameObject)Resources.Load("catapulta");
            this.enemy2 = (GameObject)Resources.Load("catapultasx");
            this.enemy3 = (GameObject)Resources.Load("tronco");
            enemy4 = (GameObject)Resources.Load("troncosx");
            enemy5 = (GameObject)Resources.Load("cammello");
            enemy6 = (GameObject)Resources.Load("cammellosx");
            enemy7 = (GameObject)Resources.Load("trampoliere");
            enemy8 = (GameObject)Resources.Load("trampolieresx");
            enemy9 = (GameObject)Resources.Load("corvo");
            enemy10 = (GameObject)Resources.Load("corvosx");
            enemy11 = (GameObject)Resources.Load("cavrosso"); ;
            enemy12 = (GameObject)Resources.Load("cavrossosx");
            enemy13 = (GameObject)Resources.Load("cavrosso"); ;
            enemy14 = (GameObject)Resources.Load("cavrossosx");
            enemy15 = (GameObject)Resources.Load("arabo");
            enemy16 = (GameObject)Resources.Load("arabosx");
            spawnTime = 1f;
            StartCoroutine("creacav");
        }
        else if (inizio.livelloscelto == 10)
        {
            // Same as level 5: there is no spawn chain, so only principessa runs.
            inizio.uccisioni = 1;
        }
        else if (inizio.livelloscelto == 11)
        {
            inizio.uccisioni = 50;
            this.enemy = (GameObject)Resources.Load("soldatoinverno");
            this.enemy2 = (GameObject)Resources.Load("soldatoinvernosx");
            this.enemy3 = (GameObject)Resources.Load("tronco");
            enemy4 = (GameObject)Resources.Load("troncosx");
            enemy5 = (GameObject)Resources.Load("soldatoinverno");
            enemy6 = (GameObject)Resources.Load("soldatoinvernosx");
            enemy7 = (GameObject)Resources.Load("soldatoinverno");
            enemy8 = (GameObject)Resources.Load("soldatoinvernosx");
            enemy9 = (GameObject)Resources.Load("corvo");
            enemy10 = (GameObject)Resources.Load("corvosx");
            enemy11 = (GameObject)Resources.Load("soldatoinverno"); ;
            enemy12 = (GameObject)Resources.Load("soldatoinvernosx");
            enemy13 = (GameObject)Resources.Load("cavrosso"); ;
            enemy14 = (GameObject)Resources.Load("cavrossosx");
            enemy15 = (GameObject)Resources.Load("soldatoinverno");
            enemy16 = (GameObject)Resources.Load("soldatoinvernosx");
            spawnTime = 1f;
            StartCoroutine("creacav");
        }
        else if (inizio.livelloscelto == 12)
        {
            inizio.uccisioni = 55;
            this.enemy = (GameObject)Resources.Load("soldatoinverno");
            this.enemy2 = (GameObject)Resources.Load("soldatoinvernosx");
            this.enemy3 = (GameObject)Resources.Load("tronco");
            enemy4 = (GameObject)Resources.Load("troncosx");
            enemy5 = (GameObject)Resources.Load("soldatoinverno");
            enemy6 = (GameObject)Resources.Load("soldatoinvernosx");
            enemy7 = (GameObject)Resources.Load("corvo");
            enemy8 = (GameObject)Resources.Load("corvosx");
            enemy9 = (GameObject)Resources.Load("corvo");
            enemy10 = (GameObject)Resources.Load("corvosx");
            enemy11 = (GameObject)Resources.Load("cavrosso"); ;
            enemy12 = (GameObject)Resources.Load("cavrossosx");
            enemy13 = (GameObject)Resources.Load("catapulta"); ;
            enemy14 = (GameObject)Resources.Load("catapultasx");
            enemy15 = (GameObject)Resources.Load("soldatoinverno");
            enemy16 = (GameObject)Resources.Load("soldatoinvernosx");
            spawnTime = 1f;
            StartCoroutine("creacav");
        }
        else if (inizio.livelloscelto == 13)
        {
            inizio.uccisioni = 50;
            this.enemy = (GameObject)Resources.Load("catapulta");
            this.enemy2 = (GameObject)Resources.Load("catapultasx");
            this.enemy3 = (GameObject)Resources.Load("tronco");
            enemy4 = (GameObject)Resources.Load("troncosx");
            enemy5 = (GameObject)Resources.Load("soldatoinverno");
            enemy6 = (GameObject)Resources.Load("soldatoinvernosx");
            enemy7 = (GameObject)Resources.Load("soldatoinverno");
            enemy8 = (GameObject)Resources.Load("soldatoinvernosx");
            enemy9 = (GameObject)Resources.Load("corvo");
            enemy10 = (GameObject)Resources.Load("corvosx");
            enemy11 = (GameObject)Resources.Load("cavrosso"); ;
            enemy12 = (GameObject)Resources.Load("cavrossosx");
            enemy13 = (GameObject)Resources.Load("iceberg"); ;
            enemy14 = (GameObject)Resources.Load("icebergsx");
            enemy15 = (GameObject)Resources.Load("trampoliereinverno");
            enemy16 = (GameObject)Resources.Load("trampoliereinvernosx");
            spawnTime = 1f;
            StartCoroutine("creacav");
        }
        else if (inizio.livelloscelto == 14)
        {
            inizio.uccisioni = 50;
            this.enemy = (GameObject)Resources.Load("catapulta");
            this.enemy2 = (GameObject)Resources.Load("catapultasx");
            this.enemy3 = (GameObject)Resources.Load("tronco");
            enemy4 = (GameObject)Resources.Load("troncosx");
            enemy5 = (GameObject)Resources.Load("trampoliere");
            enemy6 = (GameObject)Resources.Load("trampolieresx");
            enemy7 = (GameObject)Resources.Load("soldatoinverno");
            enemy8 = (GameObject)Resources.Load("soldatoinvernosx");
            enemy9 = (GameObject)Resources.Load("corvo");
            enemy10 = (GameObject)Resources.Load("corvosx");
            enemy11 = (GameObject)Resources.Load("soldatoinverno"); ;
            enemy12 = (GameObject)Resources.Load("soldatoinvernosx");
            enemy13 = (GameObject)Resources.Load("iceberg"); ;
            enemy14 = (GameObject)Resources.Load("icebergsx");
            enemy15 = (GameObject)Resources.Load("trampoliereinverno");
            enemy16 = (GameObject)Resources.Load("trampoliereinvernosx");
            spawnTime = 1f;
            StartCoroutine("creacav");
        }
        else if (inizio.livelloscelto == 15)
        {
            // Same as level 5: there is no spawn chain, so only principessa runs.
            inizio.uccisioni = 1;
        }
        else if (inizio.livelloscelto == 16)
        {
            inizio.uccisioni = 50;
            this.enemy = (GameObject)Resources.Load("catapulta");
            this.enemy2 = (GameObject)Resources.Load("catapultasx");
            this.enemy3 = (GameObject)Resources.Load("tronco");
            enemy4 = (GameObject)Resources.Load("troncosx");
            enemy5 = (GameObject)Resources.Load("cavrosso");
            enemy6 = (GameObject)Resources.Load("cavrossosx");
            enemy7 = (GameObject)Resources.Load("spartano");
            enemy8 = (GameObject)Resources.Load("spartanosx");
            enemy9 = (GameObject)Resources.Load("corvo");
            enemy10 = (GameObject)Resources.Load("corvosx");
            enemy11 = (GameObject)Resources.Load("cavrosso"); ;
            enemy12 = (GameObject)Resources.Load("cavrossosx");
            enemy13 = (GameObject)Resources.Load("cavrosso"); ;
            enemy14 = (GameObject)Resources.Load("cavrossosx");
            enemy15 = (GameObject)Resources.Load("trampolieresparta");
            enemy16 = (GameObject)Resources.Load("trampolierespartasx");
            spawnTime = 1f;
            StartCoroutine("creacav");
        }
        else if (inizio.livelloscelto == 17)
        {
            inizio.uccisioni = 50;
            this.enemy = (GameObject)Resources.Load("catapulta");
            this.enemy2 = (GameObject)Resources.Load("catapultasx");
            this.enemy3 = (GameObject)Resources.Load("tronco");
            enemy4 = (GameObject)Resources.Load("troncosx");
            enemy5 = (GameObject)Resources.Load("cavrosso");
            enemy6 = (GameObject)Resources.Load("cavrossosx");
            enemy7 = (GameObject)Resources.Load("spartano");
            enemy8 = (GameObject)Resources.Load("spartanosx");
            enemy9 = (GameObject)Resources.Load("corvo");
            enemy10 = (GameObject)Resources.Load("corvosx");
            enemy11 = (GameObject)Resources.Load("spartano"); ;
            enemy12 = (GameObject)Resources.Load("spartanosx");
            enemy13 = (GameObject)Resources.Load("tronco"); ;
            enemy14 = (GameObject)Resources.Load("troncosx");
            enemy15 = (GameObject)Resources.Load("trampolieresparta");
            enemy16 = (GameObject)Resources.Load("trampolierespartasx");
            spawnTime = 1f;
            StartCoroutine("creacav");
        }
        else if (inizio.livelloscelto == 18)
        {
            inizio.uccisioni = 55;
            this.enemy = (GameObject)Resources.Load("catapulta");
            this.enemy2 = (GameObject)Resources.Load("catapultasx");
            this.enemy3 = (GameObject)Resources.Load("tronco");
            enemy4 = (GameObject)Resources.Load("troncosx");
            enemy5 = (GameObject)Resources.Load("spartano");
            enemy6 = (GameObject)Resources.Load("spartanosx");
            enemy7 = (GameObject)Resources.Load("tronco");
            enemy8 = (GameObject)Resources.Load("troncosx");
            enemy9 = (GameObject)Resources.Load("corvo");
            enemy10 = (GameObject)Resources.Load("corvosx");
            enemy11 = (GameObject)Resources.Load("spartano"); ;
            enemy12 = (GameObject)Resources.Load("spartanosx");
            enemy13 = (GameObject)Resources.Load("trampolieresparta"); ;
            enemy14 = (GameObject)Resources.Load("trampolierespartasx");
            enemy15 = (GameObject)Resources.Load("trampolieresparta");
            enemy16 = (GameObject)Resources.Load("trampolierespartasx");
            spawnTime = 1f;
            StartCoroutine("creacav");
        }
        else if (inizio.livelloscelto == 19)
        {
            inizio.uccisioni = 55;
            this.enemy = (GameObject)Resources.Load("catapulta");
            this.enemy2 = (GameObject)Resources.Load("catapultasx");
            this.enemy3 = (GameObject)Resources.Load("tronco");
            enemy4 = (GameObject)Resources.Load("troncosx");
            enemy5 = (GameObject)Resources.Load("spartano");
            enemy6 = (GameObject)Resources.Load("spartanosx");
            enemy7 = (GameObject)Resources.Load("spartano");
            enemy8 = (GameObject)Resources.Load("spartanosx");
            enemy9 = (GameObject)Resources.Load("corvo");
            enemy10 = (GameObject)Resources.Load("corvosx");
            enemy11 = (GameObject)Resources.Load("spartano"); ;
            enemy12 = (GameObject)Resources.Load("spartanosx");
            enemy13 = (GameObject)Resources.Load("trampolieresparta"); ;
            enemy14 = (GameObject)Resources.Load("trampolierespartasx");
            enemy15 = (GameObject)Resources.Load("trampolieresparta");
            enemy16 = (GameObject)Resources.Load("trampolierespartasx");
            spawnTime = 1f;
            StartCoroutine("creacav");
        }
        else if (inizio.livelloscelto == 20)
        {
            // Same as level 5: there is no spawn chain, so only principessa runs.
            inizio.uccisioni = 1;
        }





    }
    /// <summary>
    /// Each call is one spawn step. It checks fineliv, waits spawnTime, flips a coin for the side,
    /// draws one of that side's eight slots, instantiates it, then starts either a fresh creacav or
    /// aspetta. Because each step starts its successor, only one step of the chain is pending at a
    /// time as long as Start is the only other caller.
    /// </summary>
    IEnumerator creacav()
    {


        // fineliv is read only here, before the wait. A step that is already waiting when fineliv
        // becomes true still spawns its foe and starts its successor, and that successor ends at
        // this check.
        if (!fineliv)
        {
            // WaitForSeconds counts scaled time, so a Time.timeScale of 0 holds every wait in this
            // class.
            yield return new WaitForSeconds(spawnTime);
            // With int arguments, Random.Range excludes the upper bound. val is 0 for the
            // spawnPointsdx side or 1 for the spawnPointssx side, each half the time, and tipocav
            // below runs from 0 to 7.
            int val = Random.Range(0, 2);
            if (val == 0)
            {
                // tipocav maps 0 to 7 onto the odd slots enemy, enemy3, enemy5 and so on up to
                // enemy15. A prefab that Start placed in several of these slots gets that many
                // chances in 8.
                int tipocav = Random.Range(0, 8);
                if (tipocav == 0)
                { nemico1 = this.enemy; }
                else if (tipocav == 1)
                { nemico1 = this.enemy3; }
                else if (tipocav == 2)
                { nemico1 = enemy5; }
                else if (tipocav == 3)
                { nemico1 = enemy7; }
                else if (tipocav == 4)
                { nemico1 = enemy9; }
                else if (tipocav == 5)
                { nemico1 = enemy11; }
                else if (tipocav == 6)
                { nemico1 = enemy13; }
                else if (tipocav == 7)
                { nemico1 = enemy15; }
                // The if chain above covers all eight values of tipocav, so nemico1 is always
                // assigned before this line.
                Instantiate(nemico1, spawnPointsdx.position, spawnPointsdx.rotation);
                creati++;
            }
            else if (val == 1)
            {
                // This is the same draw over the even slots enemy2 to enemy16, whose picks are
                // spawned at spawnPointssx.
                int tipocav = Random.Range(0, 8);
                if (tipocav == 0)
                { nemico2 = this.enemy2; }
                else if (tipocav == 1)
                { nemico2 = enemy4; }
                else if (tipocav == 2)
                { nemico2 = enemy6; }
                else if (tipocav == 3)
                { nemico2 = enemy8; }
                else if (tipocav == 4)
                { nemico2 = enemy10; }
                else if (tipocav == 5)
                { nemico2 = enemy12; }
                else if (tipocav == 6)
                { nemico2 = enemy14; }
                else if (tipocav == 7)
                { nemico2 = enemy16; }



                Instantiate(nemico2, spawnPointssx.position, spawnPointssx.rotation);
                creati++;
            }

            
            // zoom.zoom() runs right after the first foe is created, not in Start. In level 1 that
            // is about 13 seconds in.
            if (!zoomattivato)
            {
                zoom.zoom();
                zoomattivato = true;
            }
            // Level 1 only: after the first spawn, the gap drops from 13 seconds to 1 second and
            // stays there. Setting it again on later steps changes nothing.
            if (inizio.livelloscelto == 1)
            {
                spawnTime = 1f;
            }
            // The count is taken after this step's spawn. Below 20, the next step starts now and
            // waits spawnTime. At 20 or more, aspetta adds 5 seconds first. Since creacav spawns
            // before it counts, the step that follows aspetta still adds a foe while 20 or more
            // exist, then returns to aspetta.
            if (GameObject.FindGameObjectsWithTag("nemici").Length < 20)
            {
                StartCoroutine("creacav");
            }
            else
            {
                StartCoroutine("aspetta");
            }
        }
    }
    /// <summary>
    /// Back-off for creacav: it waits 5 seconds, then starts a normal creacav step, which waits
    /// spawnTime as well. In level 4, for example, that gives 5 + 1.1 = 6.1 seconds between spawns
    /// while the cap is reached. It does not read fineliv itself; the creacav it starts does.
    /// </summary>
    IEnumerator aspetta()
    {
        yield return new WaitForSeconds(5f);
        StartCoroutine("creacav");
    }
    /// <summary>
    /// This is the endless-mode step. The band of inizio.morti chooses the wait and which slot
    /// groups can appear. Each step spawns one foe and then schedules the next step, or aspetta2
    /// when 20 or more "nemici" exist. Like creacav, it stops on entry once fineliv is set.
    /// </summary>
    IEnumerator tempo()
    {
        if (fineliv) yield break;
        // Bands are tested from top to bottom. Any value of 8 or less, including negative ones,
        // takes this first band, and a value of exactly 125 takes the 110–125 band rather than the
        // last one.
        if (inizio.morti <= 8)
        {
            // Only this band waits 1 second per spawn; every later band waits 2 seconds.
            yield return new WaitForSeconds(1f);
            // infinito gives each of its six arguments a 1 in 6 chance, so a prefab passed twice
            // gets 2 in 6. With level 0's slots this draw yields "contadino" and "contadinosx" at
            // 2 in 6 each, and "corvo" and "corvosx" at 1 in 6 each.
            infinito(enemy, enemy2, enemy3, enemy4, enemy, enemy2);



        }
        else if (inizio.morti >= 9 && inizio.morti <= 16)
        {
            yield return new WaitForSeconds(2f);
            // Later bands flip a coin between two six-prefab lists, and infinito then picks one
            // entry. In this band enemy appears twice in each list, so its chance is 1/2 × 2/6 +
            // 1/2 × 2/6 = 1/3, while enemy5 appears once in one list only, for 1/2 × 1/6 = 1/12.
            int val = Random.Range(0, 2);
            switch (val)
            {
                case 0:
                    infinito(enemy, enemy2, enemy5, enemy6, enemy, enemy2);
                    break;
                case 1:
                    infinito(enemy3, enemy4, enemy, enemy2, enemy, enemy2);
                    break;

            }


        }
        else if (inizio.morti >= 17 && inizio.morti <= 25)
        {
            yield return new WaitForSeconds(2f);
            int val = Random.Range(0, 2);
            switch (val)
            {
                case 0:
                    infinito(enemy3, enemy4, enemy5, enemy6, enemy, enemy2);
                    break;
                case 1:
                    infinito(enemy5, enemy6, enemy7, enemy8, enemy, enemy2);
                    break;
            }

        }
        else if (inizio.morti >= 26 && inizio.morti <= 38)
        {
            yield return new WaitForSeconds(2f);
            int val = Random.Range(0, 2);
            switch (val)
            {
                case 0:
                    infinito(enemy5, enemy6, enemy, enemy2, enemy3, enemy4);
                    break;
                case 1:
                    infinito(enemy7, enemy8, enemy11, enemy12, enemy5, enemy6);
                    break;
            }
        }
        else if (inizio.morti >= 39 && inizio.morti <= 55)

        {
            yield return new WaitForSeconds(2f);
            int val = Random.Range(0, 2);
            switch (val)
            {
                case 0:
                    infinito(enemy11, enemy12, enemy, enemy2, enemy7, enemy8);
                    break;
                case 1:
                    infinito(enemy9, enemy10, enemy11, enemy12, enemy3, enemy4);
                    break;
            }
        }
        else if (inizio.morti >= 56 && inizio.morti <= 72)

        {
            yield return new WaitForSeconds(2f);
            int val = Random.Range(0, 2);
            switch (val)
            {
                case 0:
                    // Both the second and third pairs here are enemy11/enemy12, so in this case
                    // enemy11 comes 2 times in 6 at spawnPointsdx against 1 in 6 for enemy13.
                    infinito(enemy13, enemy14, enemy11, enemy12, enemy11, enemy12);
                    break;
                case 1:
                    infinito(enemy9, enemy10, enemy3, enemy4, enemy11, enemy12);
                    break;

            }
        }
        else if (inizio.morti >= 73 && inizio.morti <= 89)
        {
            yield return new WaitForSeconds(2f);
            int val = Random.Range(0, 2);
            switch (val)
            {
                case 0:
                    // Slots 19 to 20, and 17 to 18 in the other case, first become reachable once
                    // inizio.morti is 73 or more.
                    infinito(enemy15, enemy16, enemy19, enemy20, enemy11, enemy12);
                    break;
                case 1:
                    infinito(enemy9, enemy10, enemy15, enemy16, enemy17, enemy18);
                    break;
            }
        }
        else if (inizio.morti >= 90 && inizio.morti <= 109)
        {
            yield return new WaitForSeconds(2f);
            int val = Random.Range(0, 2);
            switch (val)
            {
                case 0:
                    infinito(enemy15, enemy16, enemy21, enemy22, enemy11, enemy12);
                    break;
                case 1:
                    infinito(enemy21, enemy22, enemy15, enemy16, enemy11, enemy12);
                    break;
            }
        }
        else if (inizio.morti >= 110 && inizio.morti <= 125)
        {
            yield return new WaitForSeconds(2f);
            int val = Random.Range(0, 2);
            switch (val)
            {
                case 0:
                    // This band is the first to reach slots 23 to 26 and 31 to 32.
                    infinito(enemy17, enemy18, enemy15, enemy16, enemy31, enemy32);
                    break;
                case 1:
                    infinito(enemy23, enemy24, enemy17, enemy18, enemy25, enemy26);
                    break;
            }
        }
        else if (inizio.morti >= 125)
        {
            // This band is open-ended: from 126 up, every spawn draws only from slots 25 to 32.
            yield return new WaitForSeconds(2f);
            int val = Random.Range(0, 2);
            switch (val)
            {
                case 0:
                    infinito(enemy27, enemy28, enemy25, enemy26, enemy29, enemy30);
                    break;
                case 1:
                    infinito(enemy31, enemy32, enemy27, enemy28, enemy25, enemy26);
                    break;
            }
        }

        // This is the same cap as in creacav, with aspetta2's 3 seconds as the back-off. The count
        // includes the foe infinito just created. A step that ended through fineliv at the top
        // never reaches this point, so the chain stops there.
        if (GameObject.FindGameObjectsWithTag("nemici").Length < 20)
        {
            StartCoroutine("tempo");
        }
        else
        {
            StartCoroutine("aspetta2");
        }



    }

    /// <summary>
    /// It waits 3 seconds and then starts tempo, which adds its own band wait. With inizio.morti at
    /// 40, for example, spawns come 3 + 2 = 5 seconds apart while 20 or more "nemici" exist. It
    /// does not read fineliv; the tempo it starts does.
    /// </summary>
    IEnumerator aspetta2()
    {
        yield return new WaitForSeconds(3f);
        StartCoroutine("tempo");

    }
    /// <summary>
    /// Spawns exactly one of its six arguments. The first, third and fifth go to spawnPointsdx and
    /// the second, fourth and sixth to spawnPointssx, each with a 1 in 6 chance. Callers pass each
    /// prefab with its "sx" partner in the next position, so the side always matches the prefab.
    /// The parameters nemico1 and nemico2 hide the fields of the same names.
    /// </summary>
    void infinito(GameObject nemico1, GameObject nemico2, GameObject nemico3, GameObject nemico4, GameObject nemico5, GameObject nemico6)
    {
        // The upper bound is excluded, so a runs from 0 to 5 and every case below can be taken.
        int a = Random.Range(0, 6);
        // This is counted before the switch. Because a always matches one case, every call does
        // create a foe.
        creati++;
        switch (a)
        {
            case 0:
                Instantiate(nemico1, spawnPointsdx.position, spawnPointsdx.rotation);
                break;
            case 1:
                Instantiate(nemico3, spawnPointsdx.position, spawnPointsdx.rotation);
                break;
            case 2:
                Instantiate(nemico2, spawnPointssx.position, spawnPointssx.rotation);
                break;
            case 3:
                Instantiate(nemico4, spawnPointssx.position, spawnPointssx.rotation);
                break;
            case 4:
                Instantiate(nemico5, spawnPointsdx.position, spawnPointsdx.rotation);
                break;
            case 5:
                Instantiate(nemico6, spawnPointssx.position, spawnPointssx.rotation);
                break;
        }
        
            // This is the same one-time guard creacav uses, so whichever chain spawns first
            // triggers the only zoom call.
            if (!zoomattivato)
            {
                zoom.zoom();
                zoomattivato = true;
            }
        

    }
    /// <summary>
    /// One-shot: after a random wait it spawns a single princess and ends. Nothing restarts it, so
    /// at most one princess appears per Start.
    /// </summary>
    IEnumerator principessa()
    {
        // fineliv is read only before the wait. If it becomes true while principessa is waiting,
        // the princess still appears when the wait ends.
        if (!fineliv)
        {
            // The int overload gives a whole number of seconds from 35 to 149. A draw of 60, for
            // example, spawns the princess about one minute after Start.
            int temp = Random.Range(35, 150);
            yield return new WaitForSeconds(temp);
            // The coin flip chooses the side: 0 spawns princi at spawnPointsdx, and 1 spawns
            // princisx at spawnPointssx, each half the time.
            int val = Random.Range(0, 2);
            if (val == 0)
            {
                Instantiate(princi, spawnPointsdx.position, spawnPointsdx.rotation);
            }
            else
            {
                Instantiate(princisx, spawnPointssx.position, spawnPointssx.rotation);
            }
        }

    }




}
