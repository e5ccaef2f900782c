/*
 * Plays the game's audio over two routes. Short effects and some spin loops go through the
 * AndroidNativeAudio pool by index, while background music, ambience and one looping spin sound
 * use Unity AudioSources. CARGAR_NATIVO_SOUND loads the effects into the pool and fills FileID
 * arrays whose indices match SONIDOS and SPINS, VOLUMENES builds per-index gains, and UPDATE_MUSIC
 * applies the music preference; Awake runs all three. Playback methods check the "MENU_EFECTOS" or
 * "MENU_MUSIC" ObscuredPrefs flags on each call. TEMP_ID, OLD_TEMP_ID and CONTINUAR_SPIN are
 * shared by the spin methods and the fade coroutine, so which stream a stop call reaches depends
 * on the last start.
 */
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class SONIDO : MonoBehaviour
{
    /// <summary>
    /// Stream IDs returned by AndroidNativeAudio.play, one slot per effect index. Each play
    /// overwrites its slot, so a later stop reaches only the newest stream of that effect.
    /// </summary>
    public int[] SoundID_SONIDOS;
    public int[] SoundID_SPIN;

    /// <summary>
    /// Pool file IDs returned by AndroidNativeAudio.load, indexed like SONIDOS; SONAR, SONAR_TONO
    /// and EMOCIONAR pass these to play.
    /// </summary>
    public int[] FileID_SONIDOS;

    public int[] FileID_SPIN;

    /// <summary>
    /// Music clips picked by the ID given to CHANGE_MUSIC and CHANGE_MUSIC2.
    /// </summary>
    public AudioClip[] MUSICA;

    /// <summary>
    /// Only its Length is read in this class. It sizes FileID_SONIDOS, SoundID_SONIDOS and
    /// VOLUMEN_SONIDOS, so it must hold at least 78 entries or the fixed-index writes throw.
    /// </summary>
    public AudioClip[] SONIDOS;

    /// <summary>
    /// Clips assigned to MUSIC_SPIN by SPINER_5 and SPINER_5_2. Its Length also sizes the three
    /// spin arrays, which need at least 22 entries for the fixed-index loads.
    /// </summary>
    public AudioClip[] SPINS;

    /// <summary>
    /// Per-effect gain built by VOLUMENES and read by SONAR.
    /// </summary>
    public float[] VOLUMEN_SONIDOS;

    public float[] VOLUMEN_SPINS;

    /// <summary>
    /// UPDATE_MUSIC moves this to local x -50 when music is off and back to the origin when it is
    /// on.
    /// </summary>
    public GameObject OIDO;

    public GameObject MUSIC_AMB;
    public GameObject MUSIC_MUSIC;
    /// <summary>
    /// Unity source for the looping spin sound that SPINER_5 and SPINER_5_2 start and
    /// IRAPANGANDOLAMUSICA fades out.
    /// </summary>
    public AudioSource MUSIC_SPIN;
    public AudioSource MUSIC_MAQ;
    public AudioSource MUSIC_AMB_AS;
    /// <summary>
    /// Index of the spin sound started last. The value 60 means EMOCIONAR's effect is the active
    /// native stream rather than a spin.
    /// </summary>
    public int TEMP_ID;
    /// <summary>
    /// Last spin clip index given to MUSIC_SPIN. SPINER_5 skips reassigning the clip when the new
    /// index matches it.
    /// </summary>
    public int OLD_TEMP_ID;
    private float save_audio_time;
    /// <summary>
    /// Set once loading finishes; SONAR and SONAR_TONO load on demand while it is still false.
    /// </summary>
    private bool CARGADO;
    /// <summary>
    /// True while the Unity-source spin loop should keep playing. False lets the fade coroutine run
    /// and enables SPINER and SPINER_15, which do nothing while it is true.
    /// </summary>
    private bool CONTINUAR_SPIN;

    private void Awake()
    {
        CARGAR_NATIVO_SOUND();
        // CARGAR_NATIVO_SOUND already calls VOLUMENES and UPDATE_MUSIC, so both run twice at
        // startup; each run only rebuilds gains and reapplies preference values.
        VOLUMENES();
        UPDATE_MUSIC(false);
    }

    /// <summary>
    /// Creates a 16-stream native pool and loads every effect and spin file into a fixed index,
    /// then builds the gains, applies the music setting and marks the class loaded. Callers depend
    /// on this index order; for example, index 60 is the file EMOCIONAR loops.
    /// </summary>
    public void CARGAR_NATIVO_SOUND()
    {
        AndroidNativeAudio.makePool(16);
        // Both arrays take their size from the inspector clip array, so every hard-coded index
        // below must fit inside SONIDOS.Length.
        FileID_SONIDOS = new int[SONIDOS.Length];
        SoundID_SONIDOS = new int[SONIDOS.Length];
        FileID_SONIDOS[0] = AndroidNativeAudio.load("SONIDOS/ascensor_close.ogg");
        FileID_SONIDOS[1] = AndroidNativeAudio.load("SONIDOS/bonus_palanca.ogg");
        FileID_SONIDOS[2] = AndroidNativeAudio.load("SONIDOS/clic.ogg");
        FileID_SONIDOS[3] = AndroidNativeAudio.load("SONIDOS/freespin.ogg");
        FileID_SONIDOS[4] = AndroidNativeAudio.load("SONIDOS/reel_stop.ogg");
        FileID_SONIDOS[5] = AndroidNativeAudio.load("SONIDOS/ruleta.ogg");
        FileID_SONIDOS[6] = AndroidNativeAudio.load("SONIDOS/slot_bet+.ogg");
        FileID_SONIDOS[7] = AndroidNativeAudio.load("SONIDOS/slot_bet-.ogg");
        FileID_SONIDOS[8] = AndroidNativeAudio.load("SONIDOS/slot_betmax.ogg");
        FileID_SONIDOS[9] = AndroidNativeAudio.load("SONIDOS/slot_spin.ogg");
        FileID_SONIDOS[10] = AndroidNativeAudio.load("SONIDOS/whoosh.ogg");
        FileID_SONIDOS[11] = AndroidNativeAudio.load("SONIDOS/win_big.ogg");
        FileID_SONIDOS[12] = AndroidNativeAudio.load("SONIDOS/win_mega.ogg");
        FileID_SONIDOS[13] = AndroidNativeAudio.load("SONIDOS/win_normal.ogg");
        FileID_SONIDOS[14] = AndroidNativeAudio.load("SONIDOS/ascensor_open.ogg");
        FileID_SONIDOS[15] = AndroidNativeAudio.load("SONIDOS/clic_down.ogg");
        FileID_SONIDOS[16] = AndroidNativeAudio.load("SONIDOS/clic_up.ogg");
        FileID_SONIDOS[17] = AndroidNativeAudio.load("SONIDOS/keno_bola.ogg");
        FileID_SONIDOS[18] = AndroidNativeAudio.load("SONIDOS/keno_bola_normal.ogg");
        FileID_SONIDOS[19] = AndroidNativeAudio.load("SONIDOS/keno_seleccionar.ogg");
        FileID_SONIDOS[20] = AndroidNativeAudio.load("SONIDOS/final_sala.ogg");
        FileID_SONIDOS[21] = AndroidNativeAudio.load("SONIDOS/maquinaxl_reels_stop.ogg");
        FileID_SONIDOS[22] = AndroidNativeAudio.load("SONIDOS/score_conteo.ogg");
        FileID_SONIDOS[23] = AndroidNativeAudio.load("SONIDOS/torneo_up.ogg");
        FileID_SONIDOS[24] = AndroidNativeAudio.load("SONIDOS/torneo_finished.ogg");
        FileID_SONIDOS[25] = AndroidNativeAudio.load("SONIDOS/win_5ofakind.ogg");
        FileID_SONIDOS[26] = AndroidNativeAudio.load("SONIDOS/ruleta_barra.ogg");
        FileID_SONIDOS[27] = AndroidNativeAudio.load("SONIDOS/ruleta_spin.ogg");
        FileID_SONIDOS[28] = AndroidNativeAudio.load("SONIDOS/cerdito.ogg");
        FileID_SONIDOS[29] = AndroidNativeAudio.load("SONIDOS/evento_finalizado.ogg");
        FileID_SONIDOS[30] = AndroidNativeAudio.load("SONIDOS/letreros_generico.ogg");
        FileID_SONIDOS[31] = AndroidNativeAudio.load("SONIDOS/levelup.ogg");
        FileID_SONIDOS[32] = AndroidNativeAudio.load("SONIDOS/monedas.ogg");
        FileID_SONIDOS[33] = AndroidNativeAudio.load("SONIDOS/bonus01_01.ogg");
        FileID_SONIDOS[34] = AndroidNativeAudio.load("SONIDOS/bonus01_02.ogg");
        FileID_SONIDOS[35] = AndroidNativeAudio.load("SONIDOS/bonus01_03.ogg");
        FileID_SONIDOS[36] = AndroidNativeAudio.load("SONIDOS/bonus01_04.ogg");
        FileID_SONIDOS[37] = AndroidNativeAudio.load("SONIDOS/bonus01_04a.ogg");
        FileID_SONIDOS[38] = AndroidNativeAudio.load("SONIDOS/bonus01_04b.ogg");
        FileID_SONIDOS[39] = AndroidNativeAudio.load("SONIDOS/bonus01_04c.ogg");
        FileID_SONIDOS[40] = AndroidNativeAudio.load("SONIDOS/bonus01_06.ogg");
        FileID_SONIDOS[41] = AndroidNativeAudio.load("SONIDOS/win_generico.ogg");
        FileID_SONIDOS[42] = AndroidNativeAudio.load("SONIDOS/yards_bonus_start.ogg");
        FileID_SONIDOS[43] = AndroidNativeAudio.load("SONIDOS/yards_bonus_pito.ogg");
        FileID_SONIDOS[44] = AndroidNativeAudio.load("SONIDOS/egipto_wild.ogg");
        FileID_SONIDOS[45] = AndroidNativeAudio.load("SONIDOS/egipto_scatter.ogg");
        FileID_SONIDOS[46] = AndroidNativeAudio.load("SONIDOS/egipto_bonus_start.ogg");
        FileID_SONIDOS[47] = AndroidNativeAudio.load("SONIDOS/china_wild.ogg");
        FileID_SONIDOS[48] = AndroidNativeAudio.load("SONIDOS/china_scatter.ogg");
        FileID_SONIDOS[49] = AndroidNativeAudio.load("SONIDOS/china_bonus_start.ogg");
        FileID_SONIDOS[50] = AndroidNativeAudio.load("SONIDOS/poker/poker_beep.ogg");
        FileID_SONIDOS[51] = AndroidNativeAudio.load("SONIDOS/poker/poker_repartir.ogg");
        FileID_SONIDOS[52] = AndroidNativeAudio.load("SONIDOS/poker/poker_select.ogg");
        FileID_SONIDOS[53] = AndroidNativeAudio.load("SONIDOS/poker/poker_win_0.ogg");
        FileID_SONIDOS[54] = AndroidNativeAudio.load("SONIDOS/poker/poker_win_1.ogg");
        FileID_SONIDOS[55] = AndroidNativeAudio.load("SONIDOS/poker/poker_win_2.ogg");
        FileID_SONIDOS[56] = AndroidNativeAudio.load("SONIDOS/poker/poker_win_3.ogg");
        FileID_SONIDOS[57] = AndroidNativeAudio.load("SONIDOS/wild01.ogg");
        FileID_SONIDOS[58] = AndroidNativeAudio.load("SONIDOS/wild02.ogg");
        FileID_SONIDOS[59] = AndroidNativeAudio.load("SONIDOS/wild03.ogg");
        FileID_SONIDOS[60] = AndroidNativeAudio.load("SONIDOS/suspense.ogg");
        FileID_SONIDOS[61] = AndroidNativeAudio.load("SONIDOS/maq11/bonus_abrir_ventana.ogg");
        FileID_SONIDOS[62] = AndroidNativeAudio.load("SONIDOS/maq11/bonus_cerrar_ventana.ogg");
        FileID_SONIDOS[63] = AndroidNativeAudio.load("SONIDOS/maq11/bonus_dinero.ogg");
        FileID_SONIDOS[64] = AndroidNativeAudio.load("SONIDOS/maq11/bonus_disparo.ogg");
        FileID_SONIDOS[65] = AndroidNativeAudio.load("SONIDOS/maq11/bonus_end.ogg");
        FileID_SONIDOS[66] = AndroidNativeAudio.load("SONIDOS/maq11/bonus_loop.ogg");
        FileID_SONIDOS[67] = AndroidNativeAudio.load("SONIDOS/maq11/bonus_start.ogg");
        FileID_SONIDOS[68] = AndroidNativeAudio.load("SONIDOS/maq12/bonus_aparicioncofre.ogg");
        FileID_SONIDOS[69] = AndroidNativeAudio.load("SONIDOS/maq12/bonus_end.ogg");
        FileID_SONIDOS[70] = AndroidNativeAudio.load("SONIDOS/maq12/bonus_get.ogg");
        FileID_SONIDOS[71] = AndroidNativeAudio.load("SONIDOS/maq12/bonus_hydra_bg.ogg");
        FileID_SONIDOS[72] = AndroidNativeAudio.load("SONIDOS/maq12/bonus_hydra_hit.ogg");
        FileID_SONIDOS[73] = AndroidNativeAudio.load("SONIDOS/maq12/bonus_openchest.ogg");
        FileID_SONIDOS[74] = AndroidNativeAudio.load("SONIDOS/maq12/maq12_bonus_start.ogg");
        FileID_SONIDOS[75] = AndroidNativeAudio.load("SONIDOS/maq12/maq12_respin2.ogg");
        FileID_SONIDOS[76] = AndroidNativeAudio.load("SONIDOS/maq15/maq15_multi.ogg");
        FileID_SONIDOS[77] = AndroidNativeAudio.load("SONIDOS/maq15/maq15_multioff.ogg");
        // Index 21 comes from the maq15 folder rather than Spins, but it sits in the spin table so
        // the native spin methods can loop it by index.
        FileID_SPIN = new int[SPINS.Length];
        SoundID_SPIN = new int[SPINS.Length];
        FileID_SPIN[0] = AndroidNativeAudio.load("SONIDOS/Spins/spin_delayed.ogg");
        FileID_SPIN[1] = AndroidNativeAudio.load("SONIDOS/Spins/spin01.ogg");
        FileID_SPIN[2] = AndroidNativeAudio.load("SONIDOS/Spins/spin02.ogg");
        FileID_SPIN[3] = AndroidNativeAudio.load("SONIDOS/Spins/spin03.ogg");
        FileID_SPIN[4] = AndroidNativeAudio.load("SONIDOS/Spins/spin04.ogg");
        FileID_SPIN[5] = AndroidNativeAudio.load("SONIDOS/Spins/spin05.ogg");
        FileID_SPIN[6] = AndroidNativeAudio.load("SONIDOS/Spins/spin06.ogg");
        FileID_SPIN[7] = AndroidNativeAudio.load("SONIDOS/Spins/spin07.ogg");
        FileID_SPIN[8] = AndroidNativeAudio.load("SONIDOS/Spins/spin08.ogg");
        FileID_SPIN[9] = AndroidNativeAudio.load("SONIDOS/Spins/spin09.ogg");
        FileID_SPIN[10] = AndroidNativeAudio.load("SONIDOS/Spins/spin10.ogg");
        FileID_SPIN[11] = AndroidNativeAudio.load("SONIDOS/Spins/spin11.ogg");
        FileID_SPIN[12] = AndroidNativeAudio.load("SONIDOS/Spins/spin12.ogg");
        FileID_SPIN[13] = AndroidNativeAudio.load("SONIDOS/Spins/spin13.ogg");
        FileID_SPIN[14] = AndroidNativeAudio.load("SONIDOS/Spins/spin14.ogg");
        FileID_SPIN[15] = AndroidNativeAudio.load("SONIDOS/Spins/spin15.ogg");
        FileID_SPIN[16] = AndroidNativeAudio.load("SONIDOS/Spins/spin16.ogg");
        FileID_SPIN[17] = AndroidNativeAudio.load("SONIDOS/Spins/spin17.ogg");
        FileID_SPIN[18] = AndroidNativeAudio.load("SONIDOS/Spins/spin18.ogg");
        FileID_SPIN[19] = AndroidNativeAudio.load("SONIDOS/Spins/maquinaxl_spin.ogg");
        FileID_SPIN[20] = AndroidNativeAudio.load("SONIDOS/Spins/spin19.ogg");
        FileID_SPIN[21] = AndroidNativeAudio.load("SONIDOS/maq15/maq15_multispin.ogg");
        // Volumes and music settings are applied here as well, so a lazy load triggered by SONAR
        // leaves the class fully ready.
        VOLUMENES();
        UPDATE_MUSIC(false);
        // The flag is set last, so a load that throws above leaves CARGADO false and the next
        // SONAR call tries again.
        CARGADO = true;
    }

    /// <summary>
    /// Rebuilds both gain tables from scratch. Every entry is 1 except effect 5 at 0.2 and effect
    /// 26 at 0.3.
    /// </summary>
    public void VOLUMENES()
    {
        VOLUMEN_SONIDOS = new float[SONIDOS.Length];
        VOLUMEN_SPINS = new float[SPINS.Length];
        VOLUMEN_SONIDOS[0] = 1f;
        VOLUMEN_SONIDOS[1] = 1f;
        VOLUMEN_SONIDOS[2] = 1f;
        VOLUMEN_SONIDOS[3] = 1f;
        VOLUMEN_SONIDOS[4] = 1f;
        VOLUMEN_SONIDOS[5] = 0.2f;
        VOLUMEN_SONIDOS[6] = 1f;
        VOLUMEN_SONIDOS[7] = 1f;
        VOLUMEN_SONIDOS[8] = 1f;
        VOLUMEN_SONIDOS[9] = 1f;
        VOLUMEN_SONIDOS[10] = 1f;
        VOLUMEN_SONIDOS[11] = 1f;
        VOLUMEN_SONIDOS[12] = 1f;
        VOLUMEN_SONIDOS[13] = 1f;
        VOLUMEN_SONIDOS[14] = 1f;
        VOLUMEN_SONIDOS[15] = 1f;
        VOLUMEN_SONIDOS[16] = 1f;
        VOLUMEN_SONIDOS[17] = 1f;
        VOLUMEN_SONIDOS[18] = 1f;
        VOLUMEN_SONIDOS[19] = 1f;
        VOLUMEN_SONIDOS[20] = 1f;
        VOLUMEN_SONIDOS[21] = 1f;
        VOLUMEN_SONIDOS[22] = 1f;
        VOLUMEN_SONIDOS[23] = 1f;
        VOLUMEN_SONIDOS[24] = 1f;
        VOLUMEN_SONIDOS[25] = 1f;
        VOLUMEN_SONIDOS[26] = 0.3f;
        VOLUMEN_SONIDOS[27] = 1f;
        VOLUMEN_SONIDOS[28] = 1f;
        VOLUMEN_SONIDOS[29] = 1f;
        VOLUMEN_SONIDOS[30] = 1f;
        VOLUMEN_SONIDOS[31] = 1f;
        VOLUMEN_SONIDOS[32] = 1f;
        VOLUMEN_SONIDOS[33] = 1f;
        VOLUMEN_SONIDOS[34] = 1f;
        VOLUMEN_SONIDOS[35] = 1f;
        VOLUMEN_SONIDOS[36] = 1f;
        VOLUMEN_SONIDOS[37] = 1f;
        VOLUMEN_SONIDOS[38] = 1f;
        VOLUMEN_SONIDOS[39] = 1f;
        VOLUMEN_SONIDOS[40] = 1f;
        VOLUMEN_SONIDOS[41] = 1f;
        VOLUMEN_SONIDOS[42] = 1f;
        VOLUMEN_SONIDOS[43] = 1f;
        VOLUMEN_SONIDOS[44] = 1f;
        VOLUMEN_SONIDOS[45] = 1f;
        VOLUMEN_SONIDOS[46] = 1f;
        VOLUMEN_SONIDOS[47] = 1f;
        VOLUMEN_SONIDOS[48] = 1f;
        VOLUMEN_SONIDOS[49] = 1f;
        VOLUMEN_SONIDOS[50] = 1f;
        VOLUMEN_SONIDOS[51] = 1f;
        VOLUMEN_SONIDOS[52] = 1f;
        VOLUMEN_SONIDOS[53] = 1f;
        VOLUMEN_SONIDOS[54] = 1f;
        VOLUMEN_SONIDOS[55] = 1f;
        VOLUMEN_SONIDOS[56] = 1f;
        VOLUMEN_SONIDOS[57] = 1f;
        VOLUMEN_SONIDOS[58] = 1f;
        VOLUMEN_SONIDOS[59] = 1f;
        VOLUMEN_SONIDOS[60] = 1f;
        VOLUMEN_SONIDOS[61] = 1f;
        VOLUMEN_SONIDOS[62] = 1f;
        VOLUMEN_SONIDOS[63] = 1f;
        VOLUMEN_SONIDOS[64] = 1f;
        VOLUMEN_SONIDOS[65] = 1f;
        VOLUMEN_SONIDOS[66] = 1f;
        VOLUMEN_SONIDOS[67] = 1f;
        VOLUMEN_SONIDOS[68] = 1f;
        VOLUMEN_SONIDOS[69] = 1f;
        VOLUMEN_SONIDOS[70] = 1f;
        VOLUMEN_SONIDOS[71] = 1f;
        VOLUMEN_SONIDOS[72] = 1f;
        VOLUMEN_SONIDOS[73] = 1f;
        VOLUMEN_SONIDOS[74] = 1f;
        VOLUMEN_SONIDOS[75] = 1f;
        VOLUMEN_SONIDOS[76] = 1f;
        VOLUMEN_SONIDOS[77] = 1f;
        VOLUMEN_SPINS[0] = 1f;
        VOLUMEN_SPINS[1] = 1f;
        VOLUMEN_SPINS[2] = 1f;
        VOLUMEN_SPINS[3] = 1f;
        VOLUMEN_SPINS[4] = 1f;
        VOLUMEN_SPINS[5] = 1f;
        VOLUMEN_SPINS[6] = 1f;
        VOLUMEN_SPINS[7] = 1f;
        VOLUMEN_SPINS[8] = 1f;
        VOLUMEN_SPINS[9] = 1f;
        VOLUMEN_SPINS[10] = 1f;
        VOLUMEN_SPINS[11] = 1f;
        VOLUMEN_SPINS[12] = 1f;
        VOLUMEN_SPINS[13] = 1f;
        VOLUMEN_SPINS[14] = 1f;
        VOLUMEN_SPINS[15] = 1f;
        VOLUMEN_SPINS[16] = 1f;
        VOLUMEN_SPINS[17] = 1f;
        VOLUMEN_SPINS[18] = 1f;
        VOLUMEN_SPINS[19] = 1f;
        VOLUMEN_SPINS[20] = 1f;
        VOLUMEN_SPINS[21] = 1f;
    }

    /// <summary>
    /// Switches the background music at once. ID -1 clears and stops both music and ambience; any
    /// other ID plays MUSICA[ID] together with the ambience. The track still starts when music is
    /// off, only at volume 0.
    /// </summary>
    public void CHANGE_MUSIC(int ID)
    {
        if (ID == -1)
        {
            MUSIC_MAQ.clip = null;
            MUSIC_MAQ.Stop();
            MUSIC_AMB_AS.Stop();
        }
        else
        {
            if (ObscuredPrefs.GetBool("MENU_MUSIC"))
            {
                // With music on, IDs 0 and 2 play at 0.2 and every other ID at 0.7; for example,
                // ID 5 gives 0.7.
                if (ID == 0)
                {
                    MUSIC_MAQ.volume = 0.2f;
                }
                else if (ID == 2)
                {
                    MUSIC_MAQ.volume = 0.2f;
                }
                else
                {
                    MUSIC_MAQ.volume = 0.7f;
                }
            }
            else
            {
                MUSIC_MAQ.volume = 0f;
            }

            Debug.Log("MI MUSICA " + ID + "SUENA A " + MUSIC_MAQ.volume);
            MUSIC_MAQ.clip = MUSICA[ID];
            MUSIC_MAQ.Play();
            MUSIC_AMB_AS.Play();
        }
    }

    /// <summary>
    /// Coroutine form of CHANGE_MUSIC and must be started with StartCoroutine. It stops the current
    /// track right away, waits LAPSUS seconds of scaled time, then applies the same ID rules. The
    /// ambience keeps playing through the wait.
    /// </summary>
    public IEnumerator CHANGE_MUSIC2(int ID, float LAPSUS)
    {
        MUSIC_MAQ.Stop();

        yield return new WaitForSeconds(LAPSUS);

        if (ID == -1)
        {
            MUSIC_MAQ.clip = null;
            MUSIC_MAQ.Stop();
            MUSIC_AMB_AS.Stop();
        }
        else
        {
            if (ObscuredPrefs.GetBool("MENU_MUSIC"))
            {
                if (ID == 0)
                {
                    MUSIC_MAQ.volume = 0.2f;
                }
                else if (ID == 2)
                {
                    MUSIC_MAQ.volume = 0.2f;
                }
                else
                {
                    MUSIC_MAQ.volume = 0.7f;
                }
            }
            else
            {
                MUSIC_MAQ.volume = 0f;
            }

            Debug.Log("MI MUSICA " + ID + "SUENA A " + MUSIC_MAQ.volume);
            MUSIC_MAQ.clip = MUSICA[ID];
            MUSIC_MAQ.Play();
            MUSIC_AMB_AS.Play();
        }
    }

    public void VIBRATE()
    {
        if (ObscuredPrefs.GetBool("MENU_VIBRACION"))
        {
            
        }
    }

    /// <summary>
    /// Applies the music preference. On sets machine music to 0.2 and ambience to 0.4 and returns
    /// OIDO to its local origin; off mutes both and moves OIDO to x -50. This overrides the volume
    /// CHANGE_MUSIC chose, so a track started at 0.7 drops to 0.2.
    /// </summary>
    public void UPDATE_MUSIC(bool modo)
    {
        if (ObscuredPrefs.GetBool("MENU_MUSIC"))
        {
            MUSIC_MUSIC.SetActive(true);
            MUSIC_MAQ.volume = 0.2f;
            MUSIC_AMB_AS.volume = 0.4f;
            OIDO.transform.localPosition = new Vector3(0f, 0f, 0f);
        }
        else
        {
            MUSIC_MAQ.volume = 0f;
            MUSIC_AMB_AS.volume = 0f;
            OIDO.transform.localPosition = new Vector3(-50f, 0f, 0f);
        }
    }

    /// <summary>
    /// Plays effect ID through the native pool at its VOLUMEN_SONIDOS gain with loop argument 0,
    /// loading the pool first if needed. Nothing plays when effects are off, and ID must be an
    /// index the loader filled.
    /// </summary>
    public void SONAR(int ID)
    {
        Debug.Log("SONAR EL ID: " + ID);

        if (!CARGADO)
        {
            CARGAR_NATIVO_SOUND();
        }

        if (ObscuredPrefs.GetBool("MENU_EFECTOS"))
        {
            SoundID_SONIDOS[ID] = AndroidNativeAudio.play(FileID_SONIDOS[ID], VOLUMEN_SONIDOS[ID], -1f, 1, 0, 1f);
            AndroidNativeAudio.setVolume(SoundID_SONIDOS[ID], VOLUMEN_SONIDOS[ID], -1f);
        }
    }

    /// <summary>
    /// Pauses every native stream while the app is paused and resumes them when it returns. The
    /// Unity AudioSources are not handled here.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            AndroidNativeAudio.pauseAll();
        }
        else
        {
            AndroidNativeAudio.resumeAll();
        }
    }

    /// <summary>
    /// Works like SONAR but always at full gain, with a playback rate of INICIO + INC × PASO, so
    /// each step of PASO raises the pitch by the same amount; for example, INICIO 1, INC 0.05 and
    /// PASO 4 give rate 1.2.
    /// </summary>
    public void SONAR_TONO(int ID, float INICIO, int PASO, float INC)
    {
        if (!CARGADO)
        {
            CARGAR_NATIVO_SOUND();
        }
        
        if (ObscuredPrefs.GetBool("MENU_EFECTOS"))
        {
            Debug.Log("UNITY_ANDROID");
            SoundID_SONIDOS[ID] = AndroidNativeAudio.play(FileID_SONIDOS[ID], 1f, -1f, 1, 0, 1f);
            AndroidNativeAudio.setVolume(SoundID_SONIDOS[ID], 1f, -1f);
            AndroidNativeAudio.setRate(SoundID_SONIDOS[ID], INICIO + (INC * PASO));
        }
    }

    /// <summary>
    /// Spawns a temporary GameObject at point with its own AudioSource, plays clip and destroys the
    /// object after clip.length seconds. The returned source is valid only until then, and a null
    /// clip throws at clip.name.
    /// </summary>
    public AudioSource Play(AudioClip clip, Vector3 point, float volume, float pitch)
    {
        var gameObject = new GameObject("Audio: " + clip.name);
        gameObject.transform.position = point;
        var audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.clip = clip;
        audioSource.volume = volume;
        audioSource.pitch = pitch;
        audioSource.Play();
        Destroy(gameObject, clip.length);
        return audioSource;
    }

    /// <summary>
    /// Starts or stops the Unity-source spin loop. True sets CONTINUAR_SPIN and, when effects are
    /// on, always assigns SPINS[ID] with its gain, starting it only if nothing is playing; ID must
    /// parse as an integer. False clears CONTINUAR_SPIN and starts the fade-out.
    /// </summary>
    public void SPINER_5_2(bool MODO, string ID)
    {
        if (MODO)
        {
            CONTINUAR_SPIN = true;

            if (ObscuredPrefs.GetBool("MENU_EFECTOS"))
            {
                TEMP_ID = int.Parse(ID);
                OLD_TEMP_ID = TEMP_ID;
                MUSIC_SPIN.clip = SPINS[TEMP_ID];
                MUSIC_SPIN.loop = true;
                MUSIC_SPIN.volume = VOLUMEN_SPINS[TEMP_ID];

                if (MUSIC_SPIN.isPlaying == false)
                {
                    MUSIC_SPIN.Play();
                }
            }
        }
        else
        {
            CONTINUAR_SPIN = false;

            StartCoroutine(IRAPANGANDOLAMUSICA());
        }
    }

    /// <summary>
    /// Works like SPINER_5_2, but ID may list choices separated by '-', one of which is picked at
    /// random, and any positive giros moves to the next spin index. For example, ID "3-7" may pick
    /// 7, and giros 2 then gives TEMP_ID 8 and SPINS[8].
    /// </summary>
    public void SPINER_5(bool MODO, string ID, int giros)
    {
        if (MODO)
        {
            CONTINUAR_SPIN = true;

            if (ID.Contains("-"))
            {
                string[] NODETOSPLIT = ID.Split("-"[0]);

                // Random.Range with int bounds excludes the maximum, so every listed entry can be
                // picked and none past the end.
                TEMP_ID = int.Parse(NODETOSPLIT[Random.Range(0, NODETOSPLIT.Length)]);
            }
            else
            {
                TEMP_ID = int.Parse(ID);
            }

            if (giros > 0)
            {
                TEMP_ID += 1;
            }

            Debug.Log("giros" + giros);
            Debug.Log("TEMP_ID" + TEMP_ID);

            if (ObscuredPrefs.GetBool("MENU_EFECTOS"))
            {
                // A repeated index keeps the current clip and gain, so a loop that is already
                // running carries on without restarting.
                if (OLD_TEMP_ID == TEMP_ID)
                {
                    
                }
                else
                {
                    OLD_TEMP_ID = TEMP_ID;
                    MUSIC_SPIN.clip = SPINS[TEMP_ID];
                    MUSIC_SPIN.loop = true;
                    MUSIC_SPIN.volume = VOLUMEN_SPINS[TEMP_ID];                    
                }

                // Play runs only when the source is stopped or paused, including after the fade
                // coroutine has paused it.
                if (MUSIC_SPIN.isPlaying == false)
                {
                    MUSIC_SPIN.Play();
                }
            }
        }
        else
        {
            CONTINUAR_SPIN = false;

            StartCoroutine(IRAPANGANDOLAMUSICA());
        }
    }

    /// <summary>
    /// Waits 0.5 s, then lowers MUSIC_SPIN from 1 by 0.05 every 0.05 s and pauses it once the
    /// volume drops below 0, about a second later. If CONTINUAR_SPIN turns true mid-fade, the loop
    /// exits early. In both cases the volume is reset to 1 so the next start can be heard.
    /// </summary>
    public IEnumerator IRAPANGANDOLAMUSICA()
    {
        yield return new WaitForSeconds(0.5f);

        float vol = 1f;
        while (CONTINUAR_SPIN == false)
        {
            vol -= 0.05f;
            MUSIC_SPIN.volume = vol;

            if (vol < 0f)
            {
                MUSIC_SPIN.Pause();
                break;
            }

            yield return new WaitForSeconds(0.05f);
        }

        MUSIC_SPIN.volume = 1f;
    }

    /// <summary>
    /// Native loop of spin index 13 only, at playback rate 1 + 0.1 × FREQ; for example, FREQ 3
    /// gives 1.3. It acts only while CONTINUAR_SPIN is false; false for MODO stops the current
    /// stream.
    /// </summary>
    public void SPINER_15(bool MODO, string ID, int FREQ)
    {
        float MYFREQ = 1f + (FREQ * 0.1f);

        Debug.Log("pich" + MYFREQ);

        if (CONTINUAR_SPIN == false)
        {
            if (MODO)
            {
                TEMP_ID = 13;
                if (ObscuredPrefs.GetBool("MENU_EFECTOS"))
                {
                    SoundID_SPIN[TEMP_ID] = AndroidNativeAudio.play(FileID_SPIN[TEMP_ID], 1f, -1f, 1, -1, MYFREQ);
                }
            }
            else
            {
                // TEMP_ID 60 means the active stream is EMOCIONAR's effect, stored in
                // SoundID_SONIDOS, so that stream is the one stopped.
                AndroidNativeAudio.stop(TEMP_ID == 60 ? SoundID_SONIDOS[60] : SoundID_SPIN[TEMP_ID]);
            }
        }
    }

    /// <summary>
    /// Replaces the current native spin stream with a looping stream of effect 60 at full gain and
    /// sets TEMP_ID to 60, so the next stop from SPINER or SPINER_15 ends that loop. A second call
    /// in a row stops the first effect-60 stream before starting another.
    /// </summary>
    public void EMOCIONAR()
    {
        if (ObscuredPrefs.GetBool("MENU_EFECTOS"))
        {
            AndroidNativeAudio.stop(TEMP_ID == 60 ? SoundID_SONIDOS[60] : SoundID_SPIN[TEMP_ID]);
            SoundID_SONIDOS[60] = AndroidNativeAudio.play(FileID_SONIDOS[60], 1f, -1f, 1, -1, 1f);
            TEMP_ID = 60;
        }
    }

    /// <summary>
    /// Native counterpart of SPINER_5. True parses ID the same way, without the giros shift, and
    /// plays FileID_SPIN[TEMP_ID] with loop argument -1 when effects are on. False stops whichever
    /// stream TEMP_ID points to. It does nothing while CONTINUAR_SPIN is true.
    /// </summary>
    public void SPINER(bool MODO, string ID)
    {
        if (CONTINUAR_SPIN == false)
        {
            if (MODO)
            {
                if (ID.Contains("-"))
                {
                    string[] NODETOSPLIT = ID.Split("-"[0]);

                    TEMP_ID = int.Parse(NODETOSPLIT[Random.Range(0, NODETOSPLIT.Length)]);
                }
                else
                {
                    TEMP_ID = int.Parse(ID);
                }

                if (ObscuredPrefs.GetBool("MENU_EFECTOS"))
                {
                    SoundID_SPIN[TEMP_ID] = AndroidNativeAudio.play(FileID_SPIN[TEMP_ID], 1f, -1f, 1, -1, 1f);
                }
            }
            else if (TEMP_ID == 60)
            {
                AndroidNativeAudio.stop(SoundID_SONIDOS[TEMP_ID]);
            }
            else
            {
                AndroidNativeAudio.stop(SoundID_SPIN[TEMP_ID]);
            }
        }
    }
}
