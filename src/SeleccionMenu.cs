/*
 * Drives a selection menu whose settings live in PlayerPrefs. OnEnable loads the player count,
 * difficulty, blizzard and run/jump toggles, advantage and distance, writing defaults for missing
 * keys, then greys the buttons that are not selected. Each button handler updates the field, the
 * button tint and the PlayerPrefs key together, so the display and the saved value stay in step.
 * While the mouse is held, the penguin and bear scrollbars mirror each other (value = 1 - other).
 * On release, FixedUpdate snaps them to 0.1, 0.5 or 0.9 and shows either the arrows at the centre
 * or the player icons and Play button at the ends. EmpezarJuego saves a direction from the penguin
 * bar and swaps the menu object for the game object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class SeleccionMenu : MonoBehaviour {


    public GameObject EscenaMenu;
    public GameObject EscenaJuego;
    public Scrollbar MarcoPinguino;
    public Scrollbar MarcoOso;
    public Image Flecha1;
    public Image Flecha2;
    public Image UnP;
    public Image DosP;
    public Sprite UnPSprite;
    public Sprite DosPSprite;
    public Sprite IAPSprite;
    public Button BotonPlay;
    public Button Jugador1;
    public Button Jugador2;

    public GameObject Dificultades;
    public Button DificultadFacil;
    public Button DificultadMedia;
    public Button DificultadDificil;
    public Button BotonVentisca;
    public Button HabCorrer;
    public Button HabSaltar;
    public Scrollbar ScrollVentaja;
    public Scrollbar ScrollDistancia;
    public Text TextoVentaja;
    public Text TextoDistancia;

    public Canvas MenuInicial;
    public Canvas MenuOpciones;
    public Canvas MenuPremium;

    int NumeroDeJugadores; // 1=1jug 2=2jug
    int NivelDificultad; // 1=facil 2=media 3=dificil
    int VentiscaActivada; // 0=des 1=act
    int HabCorrerActivada; // 0=des 1=act
    int HabSaltarActivada; // 0=des 1=act
    /// <summary>
    /// Advantage in metres, 5 to 100, mapped linearly to ScrollVentaja.value 0..1; defaults to 10.
    /// </summary>
    int ValorVentaja;
    /// <summary>
    /// Distance in metres, 20 to 300, mapped linearly to ScrollDistancia.value 0..1; defaults to
    /// 160.
    /// </summary>
    int ValorDistancia;

    public AudioSource Click;
    public AudioSource Whoosh;

    /// <summary>
    /// True while the left mouse button is down, as sampled in FixedUpdate; the scroll handlers
    /// mirror the bars only when it is true, and snapping runs only when it is false.
    /// </summary>
    bool Tocando;
    /// <summary>
    /// Arrow alpha set in ScrollPenguin as 5 * (0.2 - |0.5 - bear value|): 1 at the centre and 0 at
    /// 0.3 or 0.7.
    /// </summary>
    float VanishFlechas = 1f;

    /// <summary>
    /// Runs on every enable, so saved settings are re-read each time the menu is shown; only the
    /// unselected buttons are tinted grey here.
    /// </summary>
    void OnEnable() {

        if (PlayerPrefs.HasKey("NumeroDeJugadores"))
            NumeroDeJugadores = PlayerPrefs.GetInt("NumeroDeJugadores");
        else
        {
            // A missing key gets its default both in the field and in PlayerPrefs, so later reads
            // find it.
            NumeroDeJugadores = 1;
            PlayerPrefs.SetInt("NumeroDeJugadores", 1);
        }

        // One player shows the difficulty panel and two players hide it; any other stored value
        // changes neither tint nor panel.
        if (NumeroDeJugadores == 1)
        {
            Jugador2.image.color = new Color(0.5f, 0.5f, 0.5f, 1);
            Dificultades.SetActive(true);
        }

        else if (NumeroDeJugadores == 2)
        {
            Jugador1.image.color = new Color(0.5f, 0.5f, 0.5f, 1);
            Dificultades.SetActive(false);
        }

        //Dificultades

        if (PlayerPrefs.HasKey("NivelDificultad"))
            NivelDificultad = PlayerPrefs.GetInt("NivelDificultad");
        else
        {
            // Default difficulty is 2, so the easy and hard buttons get greyed below.
            NivelDificultad = 2;
            PlayerPrefs.SetInt("NivelDificultad", 2);
        }

        if (NivelDificultad == 1)
        {
            DificultadMedia.image.color = new Color(0.5f, 0.5f, 0.5f, 1);
            DificultadDificil.image.color = new Color(0.5f, 0.5f, 0.5f, 1);
        }
        else if (NivelDificultad == 2)
        {
            DificultadFacil.image.color = new Color(0.5f, 0.5f, 0.5f, 1);
            DificultadDificil.image.color = new Color(0.5f, 0.5f, 0.5f, 1);
        }
        else if (NivelDificultad == 3)
        {
            DificultadFacil.image.color = new Color(0.5f, 0.5f, 0.5f, 1);
            DificultadMedia.image.color = new Color(0.5f, 0.5f, 0.5f, 1);
        }


        //Ventisca

        if (PlayerPrefs.HasKey("VentiscaActivada"))
            VentiscaActivada = PlayerPrefs.GetInt("VentiscaActivada");
        else
        {
            // Blizzard and both abilities default to on (1); only a stored 0 greys their buttons.
            VentiscaActivada = 1;
            PlayerPrefs.SetInt("VentiscaActivada", 1);
        }

        if (VentiscaActivada == 0)
        {
            BotonVentisca.image.color = new Color(0.5f, 0.5f, 0.5f, 1);
        }


            //Habilidades

        if (PlayerPrefs.HasKey("HabCorrerActivada"))
            HabCorrerActivada = PlayerPrefs.GetInt("HabCorrerActivada");
        else
        {
            HabCorrerActivada = 1;
            PlayerPrefs.SetInt("HabCorrerActivada", 1);
        }

        if (HabCorrerActivada == 0)
        {
            HabCorrer.image.color = new Color(0.5f, 0.5f, 0.5f, 1);
        }


        if (PlayerPrefs.HasKey("HabSaltarActivada"))
            HabSaltarActivada = PlayerPrefs.GetInt("HabSaltarActivada");
        else
        {
            HabSaltarActivada = 1;
            PlayerPrefs.SetInt("HabSaltarActivada", 1);
        }

        if (HabSaltarActivada == 0)
        {
            HabSaltar.image.color = new Color(0.5f, 0.5f, 0.5f, 1);
        }


        if (PlayerPrefs.HasKey("ValorVentaja"))
            ValorVentaja = PlayerPrefs.GetInt("ValorVentaja");
        else
        {
            ValorVentaja = 10;
            PlayerPrefs.SetInt("ValorVentaja", 10);
        }

        // Inverse of ManipularVentaja's mapping: the default 10 m gives (10 - 5) / 95 ≈ 0.053.
        ScrollVentaja.value = ((ValorVentaja*1.0f) - 5) / 95.0f;

        if (PlayerPrefs.HasKey("ValorDistancia"))
            ValorDistancia = PlayerPrefs.GetInt("ValorDistancia");
        else
        {
            ValorDistancia = 160;
            PlayerPrefs.SetInt("ValorDistancia", 160);
        }

        // Inverse of ManipularDistancia's mapping: the default 160 m gives (160 - 20) / 280 = 0.5.
        ScrollDistancia.value = ((ValorDistancia * 1.0f) - 20) / 280.0f;




    }

    /// <summary>
    /// Samples the button each physics step; the snapping and display logic below runs only while
    /// it is released.
    /// </summary>
    void FixedUpdate () {

        if (Input.GetMouseButton(0))
        {
            Tocando = true;
        }
        else
        {
            Tocando = false;

            // Above 0.65 snaps to 0.9, below 0.35 to 0.1, strictly between to 0.5; exactly 0.35 or
            // 0.65 stays unchanged. The checks run in this order so that a value already snapped
            // does not trigger a later branch.
            if (MarcoOso.value > 0.65f)
                MarcoOso.value = 0.9f;

            if (MarcoOso.value < 0.35f)
                MarcoOso.value = 0.1f;

            if (MarcoOso.value > 0.35f && MarcoOso.value < 0.65f)
                MarcoOso.value = 0.5f;

            // The penguin bar is snapped on its own, but the targets are symmetric, so mirrored
            // pairs stay mirrored: 0.3 and 0.7 become 0.1 and 0.9.
            if (MarcoPinguino.value > 0.65f)
                MarcoPinguino.value = 0.9f;

            if (MarcoPinguino.value < 0.35f)
                MarcoPinguino.value = 0.1f;

            if (MarcoPinguino.value > 0.35f && MarcoPinguino.value < 0.65f)
                MarcoPinguino.value = 0.5f;



            // At an end (0.1 or 0.9 after snapping), the arrows are hidden and the icons and Play
            // button enabled; the 0.15/0.85 bounds leave room around the snapped values.
            if (MarcoPinguino.value >= 0.85f || MarcoPinguino.value <= 0.15f)
            {
                Flecha1.color = new Color(1, 1, 1, 0);
                Flecha2.color = new Color(1, 1, 1, 0);
                UnP.enabled = true;
                DosP.enabled = true;
                BotonPlay.interactable = true;
            }


            // At the centre the reverse applies, so Play cannot be pressed until a side is chosen.
            if (MarcoPinguino.value >= 0.45f && MarcoPinguino.value <= 0.55f)
            {
                Flecha1.color = new Color(1, 1, 1, 1);
                Flecha2.color = new Color(1, 1, 1, 1);
                UnP.enabled = false;
                DosP.enabled = false;
                BotonPlay.interactable = false;
            }


            // Below 0.45 UnP shows the first-player sprite, and above 0.55 the two sprites swap
            // slots.
            if (NumeroDeJugadores == 2)
            {
                if (MarcoPinguino.value < 0.45f)
                {
                    UnP.sprite = UnPSprite;
                    DosP.sprite = DosPSprite;
                }

                if (MarcoPinguino.value > 0.55f)
                {
                    UnP.sprite = DosPSprite;
                    DosP.sprite = UnPSprite;
                }
            }

            // In single-player, the slot that would hold the second player shows IAPSprite
            // instead.
            if (NumeroDeJugadores == 1)
            {
                if (MarcoPinguino.value < 0.45f)
                {
                    UnP.sprite = UnPSprite;
                    DosP.sprite = IAPSprite;
                }

                if (MarcoPinguino.value > 0.55f)
                {
                    UnP.sprite = IAPSprite;
                    DosP.sprite = UnPSprite;
                }
            }

        }

    }

    /// <summary>
    /// Click sounds only when the mode actually changes; the panel, tints and saved key are set on
    /// every call.
    /// </summary>
    public void Modo1Jugador()
    {
        if (NumeroDeJugadores != 1)
        {
            Click.Play();
        }


        NumeroDeJugadores = 1;
        Dificultades.SetActive(true);

        Jugador1.image.color = new Color(1, 1, 1, 1);
        Jugador2.image.color = new Color(0.5f, 0.5f, 0.5f, 1);
        PlayerPrefs.SetInt("NumeroDeJugadores", 1);
    }

    /// <summary>
    /// Mirror of Modo1Jugador: this mode hides the difficulty panel and saves 2.
    /// </summary>
    public void Modo2Jugadores()
    {
        if (NumeroDeJugadores != 2)
        {
            Click.Play();
        }

        NumeroDeJugadores = 2;
        Dificultades.SetActive(false);

        Jugador1.image.color = new Color(0.5f, 0.5f, 0.5f, 1);
        Jugador2.image.color = new Color(1, 1, 1, 1);
        PlayerPrefs.SetInt("NumeroDeJugadores", 2);
    }

    /// <summary>
    /// Each difficulty handler whitens its own button, greys the other two and saves a level from 1
    /// to 3; Click plays only on a change.
    /// </summary>
    public void DificultadFacilSeleccionada()
    {
        if (NivelDificultad != 1)
        {
            Click.Play();
        }

        DificultadFacil.image.color = new Color(1, 1, 1, 1);
        DificultadMedia.image.color = new Color(0.5f, 0.5f, 0.5f, 1);
        DificultadDificil.image.color = new Color(0.5f, 0.5f, 0.5f, 1);
        NivelDificultad = 1;
        PlayerPrefs.SetInt("NivelDificultad", 1);
    }

    public void DificultadMediaSeleccionada()
    {
        if (NivelDificultad != 2)
        {
            Click.Play();
        }

        DificultadFacil.image.color = new Color(0.5f, 0.5f, 0.5f, 1);
        DificultadMedia.image.color = new Color(1, 1, 1, 1);
        DificultadDificil.image.color = new Color(0.5f, 0.5f, 0.5f, 1);
        NivelDificultad = 2;
        PlayerPrefs.SetInt("NivelDificultad", 2);
    }

    public void DificultadDificilSeleccionada()
    {
        if (NivelDificultad != 3)
        {
            Click.Play();
        }

        DificultadFacil.image.color = new Color(0.5f, 0.5f, 0.5f, 1);
        DificultadMedia.image.color = new Color(0.5f, 0.5f, 0.5f, 1);
        DificultadDificil.image.color = new Color(1, 1, 1, 1);
        NivelDificultad = 3;
        PlayerPrefs.SetInt("NivelDificultad", 3);
    }

    /// <summary>
    /// Flips between 1 and 0; any stored value other than 1 becomes 1. Unlike the mode buttons,
    /// Click plays every time.
    /// </summary>
    public void HabilitarVentisca()
    {
        if (VentiscaActivada==1)
        {
            VentiscaActivada = 0;
            BotonVentisca.image.color = new Color(0.5f, 0.5f, 0.5f, 1);
        }
        else
        {
            VentiscaActivada = 1;
            BotonVentisca.image.color = new Color(1, 1, 1, 1);
        }

        PlayerPrefs.SetInt("VentiscaActivada", VentiscaActivada);
        Click.Play();
    }

    /// <summary>
    /// Same toggle pattern for the run ability, saved under HabCorrerActivada.
    /// </summary>
    public void BotonHabilitarCorrer()
    {
        if (HabCorrerActivada == 1)
        {
            HabCorrerActivada = 0;
            HabCorrer.image.color = new Color(0.5f, 0.5f, 0.5f, 1);
        }
        else
        {
            HabCorrerActivada = 1;
            HabCorrer.image.color = new Color(1, 1, 1, 1);
        }

        PlayerPrefs.SetInt("HabCorrerActivada", HabCorrerActivada);
        Click.Play();
    }

    /// <summary>
    /// Same toggle pattern for the jump ability, saved under HabSaltarActivada.
    /// </summary>
    public void BotonHabilitarSaltar()
    {
        if (HabSaltarActivada == 1)
        {
            HabSaltarActivada = 0;
            HabSaltar.image.color = new Color(0.5f, 0.5f, 0.5f, 1);
        }
        else
        {
            HabSaltarActivada = 1;
            HabSaltar.image.color = new Color(1, 1, 1, 1);
        }

        PlayerPrefs.SetInt("HabSaltarActivada", HabSaltarActivada);
        Click.Play();
    }

    public void ManipularVentaja()
    {
        // The cast truncates: a value of 0.5 gives 5 + 47.5 = 52.5, which becomes 52 m.
        ValorVentaja = (int) (5 + (ScrollVentaja.value) * 95);
        TextoVentaja.text = (ValorVentaja.ToString() + "m");
        PlayerPrefs.SetInt("ValorVentaja", ValorVentaja);
    }

    public void ManipularDistancia()
    {
        // A value of 0.5 gives 20 + 140 = 160 m; the value 1 gives 300 m.
        ValorDistancia = (int)(20 + (ScrollDistancia.value) * 280);
        TextoDistancia.text = (ValorDistancia.ToString() + "m");
        PlayerPrefs.SetInt("ValorDistancia", ValorDistancia);
    }

    /// <summary>
    /// While held, it forces the bear bar to 1 - penguin value and fades the arrows. For example,
    /// penguin 0.4 gives bear 0.6 and alpha 5 * (0.2 - 0.1) = 0.5. The icons are hidden until
    /// FixedUpdate shows them again at an end.
    /// </summary>
    public void ScrollPenguin()
    {

        if (Tocando)
        {
            MarcoOso.value = 1 - MarcoPinguino.value;
            VanishFlechas = 5 * (0.2f - Mathf.Abs(0.5f - MarcoOso.value));
            Flecha1.color = new Color(1, 1, 1, VanishFlechas);
            Flecha2.color = new Color(1, 1, 1, VanishFlechas);
            UnP.enabled = false;
            DosP.enabled = false;
        }
        else
        {
            // When called with the button released, it only plays Whoosh and moves no bar.
            Whoosh.Play();
        }
        


    }

    /// <summary>
    /// Mirrors the penguin bar from the bear bar while held; arrows and icons are left to
    /// ScrollPenguin and FixedUpdate.
    /// </summary>
    public void ScrollOso()
    {
        if (Tocando)
        {
            MarcoPinguino.value = 1 - MarcoOso.value;
        }
        else
        {
            Whoosh.Play();
        }
        
    }



    public void SalirDelJuego()
    {
        Click.Play();
        // Application.Quit has no effect inside the editor.
        Application.Quit();
    }

    /// <summary>
    /// Toggles only the MenuInicial canvas; the else-if is equivalent to a plain else.
    /// </summary>
    public void Opciones()
    {
        if (MenuInicial.enabled)
            MenuInicial.enabled = false;
        else if (MenuInicial.enabled == false)
            MenuInicial.enabled = true;

        Click.Play();
    }

    public void ComprarPremium()
    {
        // Opens a fixed store page through the platform's URL handler; no purchase state is read
        // or saved here.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.CyreRia.PolarInstinct");
    }

    public void EmpezarJuego()
    {
        Click.Play();
        // Direction 0 below 0.45 and 1 above 0.55; between these the Direccion key keeps its
        // previous value, though Play is enabled only at the snapped ends.
        if (MarcoPinguino.value < 0.45f)
            PlayerPrefs.SetInt("Direccion", 0);

        if (MarcoPinguino.value > 0.55f)
            PlayerPrefs.SetInt("Direccion", 1);

        // The game starts by deactivating the menu object and activating the game object, with no
        // scene load.
        EscenaMenu.SetActive(false);
        EscenaJuego.SetActive(true);
    }
}
