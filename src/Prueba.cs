/*
 * Drives a penguin and a bear through static PinguMove calls, triggered by keyboard keys, touch
 * buttons or a computer opponent. Start reads the difficulty, the player count and the AI's side
 * from PlayerPrefs. In single player it launches the one stepping coroutine that matches them.
 * Each coroutine steps its character while the alpha of PantallaDeHielo stays low and idles while
 * it stays high. It then passes its own name to Reinicio, which starts a fresh copy, so one chain
 * keeps running. Update routes input each frame and, when the AI is the bear, makes it jump once
 * it nears the penguin.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

public class Prueba : MonoBehaviour
{
public int NivelDificultad; //1,2,3
public int NumeroDeJugadores=2; //1,2
/// <summary>
/// 0 makes the AI play the bear and leaves the penguin to the human; 1 is the reverse, as the
/// coroutine choice in Start shows.
/// </summary>
public int IAEsPinguino; //0 o 1


/// <summary>
/// Its alpha gates every AI coroutine and the hard-level jump; this class only reads it.
/// </summary>
public Image PantallaDeHielo;

public GameObject Pinguino;
public GameObject Oso;
public Vector3 VectorPinguino;
public Vector3 VectorOso;
void Start()
{
    // A missing difficulty defaults to 2 and is stored, so later reads find it.
    if(PlayerPrefs.HasKey("NivelDificultad"))
    NivelDificultad = PlayerPrefs.GetInt ("NivelDificultad");
    else{
        NivelDificultad=2;
        PlayerPrefs.SetInt("NivelDificultad",2);
    }
   // A missing key reads as 0, overwriting the field's initial 2; 0 matches none of the
   // player-count branches, so neither the AI nor the touch buttons act.
   NumeroDeJugadores=PlayerPrefs.GetInt("NumeroDeJugadores");
   IAEsPinguino=PlayerPrefs.GetInt("Direccion");

   if(NivelDificultad==1 && NumeroDeJugadores==1){
        if(IAEsPinguino==0){
        StartCoroutine(PasosFacilesOso());
        }
        if(IAEsPinguino==1){
            StartCoroutine(PasosFacilesPinguino());
        }
   }
   if(NivelDificultad==2 && NumeroDeJugadores==1){
       if(IAEsPinguino==0){
        StartCoroutine(PasosMediosOso());
        }
        if(IAEsPinguino==1){
            StartCoroutine(PasosMediosPinguino());
        }
   }
    if(NivelDificultad==3 && NumeroDeJugadores==1){
       if(IAEsPinguino==0){
        StartCoroutine(PasosDificilesOso());
        }
        if(IAEsPinguino==1){
            StartCoroutine(PasosDificilesPinguino());
        }
   }
   
}
	// Update is called once per frame
	void Update () {
        	
	// These keys act in every mode, skipping the player-count checks that touches go through.
	if(Input.GetKeyDown(KeyCode.P)){
		PinguMove.PinguStep();}
	if(Input.GetKeyDown(KeyCode.X)){
		PinguMove.OsoStep();}
	if(Input.GetKeyDown(KeyCode.S)){
		PinguMove.OsoSaltar();}
	if(Input.GetKeyDown(KeyCode.C)){
		PinguMove.OsoCorrer();}

		int count=Input.touchCount;
        if (count > 0)
        {
		    foreach (Touch touch in Input.touches)
		    {
		        if(touch.phase == TouchPhase.Began)
		        {
                    var ray = Camera.main.ScreenPointToRay(touch.position);//convertir el punto de toque en un rayo
                    RaycastHit hit;
                    bool isCollider = Physics.Raycast(ray, out hit);//con esto ya vemos si el rayo choca o no con algo, compara el rayo con los colliders de los detectores
                    if (isCollider)
                    {
                        if(NumeroDeJugadores==2){
                            if(hit.collider.gameObject.name == "BotonPinguino"){                            
                                PinguMove.PinguStep();
                            }
                            if(hit.collider.gameObject.name == "BotonOso"){
                                PinguMove.OsoStep();
                            }
                            if(hit.collider.gameObject.name == "BotonCorrer"){
                                PinguMove.OsoStep();
                                PinguMove.OsoCorrer();
                            }
                            if(hit.collider.gameObject.name == "BotonSaltar"){
                                PinguMove.OsoSaltar();
                            }
                        }
                        // With one player, both step buttons move whichever character the AI does
                        // not control; run and jump are honoured only when the human is the bear.
                        if(NumeroDeJugadores==1){
                            if(hit.collider.gameObject.name == "BotonPinguino" || hit.collider.gameObject.name == "BotonOso"){
                                if(IAEsPinguino==0){
                                    PinguMove.PinguStep();
                                }
                                if(IAEsPinguino==1){
                                    PinguMove.OsoStep();
                                }                               
                            }
                            if(hit.collider.gameObject.name == "BotonCorrer" && IAEsPinguino==1){
                                PinguMove.OsoStep();
                                PinguMove.OsoCorrer();
                            }
                            if(hit.collider.gameObject.name == "BotonSaltar" && IAEsPinguino==1){
                                PinguMove.OsoSaltar();
                            }
                        }
                    }
		        }
		    }

        }
		VectorPinguino=Pinguino.transform.position;
		VectorOso=Oso.transform.position;
		// Automatic bear jump. Example: bear x 10, penguin x 13.5; medium checks 14 > 13.5 and
		// jumps, while hard checks 13 > 13.5 and does not, and hard also needs alpha at 0. It runs
		// every frame, so the jump call repeats while the condition holds.
		if(NumeroDeJugadores==1 && IAEsPinguino==0){
			if(NivelDificultad==2 && VectorOso.x+4>VectorPinguino.x){
					PinguMove.OsoSaltar();
			}
			if(NivelDificultad==3){
				if(PantallaDeHielo.color.a<=0 && VectorOso.x+3>VectorPinguino.x)
						PinguMove.OsoSaltar();
			}
		}
		
		
	}
	

	
	
	IEnumerator PasosFacilesOso(){
    // The random bound is redrawn on every check, so stepping stops the first time alpha exceeds a
    // fresh draw between 0.3 and 1, with steps 0.18 s apart.
    while(PantallaDeHielo.color.a<=UnityEngine.Random.Range(0.3f,1f)){
        PinguMove.OsoStep();
        yield return new WaitForSeconds(0.18f);
    }
    // Idles until alpha falls below 0.3, then restarts through Reinicio; this coroutine ends once
    // that call returns.
    while(PantallaDeHielo.color.a>=0.3f){
        yield return new WaitForSeconds(0.2f);
    }
    Reinicio("PasosFacilesOso");
    
}

	IEnumerator PasosMediosOso(){
        // Same pattern as the easy bear with a narrower band and faster 0.14 s steps; it resumes
        // once alpha drops below 0.45.
        while(PantallaDeHielo.color.a<=UnityEngine.Random.Range(0.45f,0.95f)){
            PinguMove.OsoStep();
            yield return new WaitForSeconds(0.14f);
        }
        while(PantallaDeHielo.color.a>=0.45f){
            yield return new WaitForSeconds(0.2f);
        }
        Reinicio("PasosMediosOso");
    }
IEnumerator PasosDificilesOso(){
        // The hard bear uses fixed thresholds instead of a random draw: it steps until alpha
        // passes 0.7 and resumes once alpha falls below 0.6.
        while(PantallaDeHielo.color.a<=0.7f){
            PinguMove.OsoStep();
            yield return new WaitForSeconds(0.11f);
            
        }
        while(PantallaDeHielo.color.a>=0.6f){
            yield return new WaitForSeconds(0.1f);
        }
        
        Reinicio("PasosDificilesOso");
    }
	
   IEnumerator PasosFacilesPinguino(){
        // The penguin versions follow the bear pattern with their own bands and step intervals,
        // each resuming when alpha drops below the band's lower end.
        while(PantallaDeHielo.color.a<=UnityEngine.Random.Range(0.45f,0.95f)){
            PinguMove.PinguStep();
            yield return new WaitForSeconds(0.18f);
        }
        while(PantallaDeHielo.color.a>=0.45f){
            yield return new WaitForSeconds(0.2f);
        }
        Reinicio("PasosFacilesPinguino");
    }

	IEnumerator PasosMediosPinguino(){
        while(PantallaDeHielo.color.a<=UnityEngine.Random.Range(0.55f,0.9f)){
            PinguMove.PinguStep();
            yield return new WaitForSeconds(0.14f);
        }
        while(PantallaDeHielo.color.a>=0.55f){
            yield return new WaitForSeconds(0.15f);
        }
        Reinicio("PasosMediosPinguino");
    }
	IEnumerator PasosDificilesPinguino(){
        while(PantallaDeHielo.color.a<=UnityEngine.Random.Range(0.6f,0.8f)){
            PinguMove.PinguStep();
            yield return new WaitForSeconds(0.11f);
        }
        while(PantallaDeHielo.color.a>=0.65f){
            yield return new WaitForSeconds(0.1f);
        }
        Reinicio("PasosDificilesPinguino");
    }
    /// <summary>
    /// Restarts the coroutine named by Reiniciar; an unmatched name starts nothing and the AI
    /// stops. Bear restarts first call the run action with chance 1/4, 1/3 or 1/2 by difficulty,
    /// because Random.Range with ints excludes the upper bound, e.g. Range(0,4) yields 0 to 3.
    /// </summary>
    void Reinicio(string Reiniciar){
        if(Reiniciar=="PasosFacilesOso"){
            if(UnityEngine.Random.Range(0,4)==1)
            PinguMove.OsoCorrer();
            StartCoroutine(PasosFacilesOso());
        }
        if(Reiniciar=="PasosMediosOso"){
            if(UnityEngine.Random.Range(0,3)==1)
            PinguMove.OsoCorrer();
            StartCoroutine(PasosMediosOso());
        }
        if(Reiniciar=="PasosDificilesOso"){
            if(UnityEngine.Random.Range(0,2)==1)
            PinguMove.OsoCorrer();
            StartCoroutine(PasosDificilesOso());
        }
        // Penguin restarts never add a run call.
        if(Reiniciar=="PasosFacilesPinguino"){

            StartCoroutine(PasosFacilesPinguino());
        }
        if(Reiniciar=="PasosMediosPinguino"){

            StartCoroutine(PasosMediosPinguino());
        }
        if(Reiniciar=="PasosDificilesPinguino"){

            StartCoroutine(PasosDificilesPinguino());
        }
        }
}
