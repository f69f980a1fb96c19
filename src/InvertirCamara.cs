using UnityEngine;

[System.Serializable]
[RequireComponent (typeof (Camera))] 

public class InvertirCamara : MonoBehaviour 
{
	
	//variables que nos indicara la direccion de la camra
	public int Direccion=1;
	//la variable numero de jugadores que es un contador que integramos dentro del proyecto que nos actualizara el numero de jugadores seleccionados que estan jugando el juego en todo momento
	public int NumeroDeJugadores=2;
	//variables objeto para los carteles que se utilizan en el juego
	public GameObject Cartel25;
    /// <summary>
    /// Signs set in the inspector. Each one is rotated at start, turned when the view is mirrored,
    /// and made kinematic after 3 seconds.
    /// </summary>
    public GameObject Cartel50;
    public GameObject Cartel100;
    public GameObject Cartel150;
    public GameObject Cartel200;
    public GameObject Cartel250;
    public GameObject Cartel300;
	public GameObject Cartel350;
	public GameObject Cartel400;
	//variable booleana para solucionar un bug de reseteo que no se porque cojones el sistema lo reproduce todo el rato en continuo
	public bool SoloUnaVez=true;
	
	public void Start ()
	{
			// SoloUnaVez is set back to true on every start, whatever value the inspector holds,
			// so the mirror can apply once per scene load.
			SoloUnaVez=true; 
		//cargar el valor del numero de jugadores que se ha seleccionado de la escena anterior de seleccionMedios
	     Direccion = PlayerPrefs.GetInt("Direccion");
	     // PlayerPrefs.GetInt returns 0 when a key is missing. A missing Direccion therefore
	     // counts as reversed, but a missing NumeroDeJugadores is 0, so no mirroring happens
	     // unless two players were saved.
	     NumeroDeJugadores = PlayerPrefs.GetInt("NumeroDeJugadores");
	     // The signs are put in their starting orientation here, before OnPreCull can turn them.
	     InicializarCarteles();
		 // The string must match the method name exactly. After 3 seconds the signs stop being
		 // moved by physics.
		 Invoke("FijarCartelesAlSuelo", 3);
	}
	
	//programacion de la invercion de la camara que se reproducira unicamente cuando el jugador elija y ha de hacerse de forma instantanea en una sola ocasion en el juego 
	public void OnPreCull ()
	{
		 // SoloUnaVez makes the mirror and the sign turn happen on only the first cull that meets
		 // the conditions. Without it, InvertirCarteles would run again every frame.
		 if(Direccion==0 && NumeroDeJugadores==2 && SoloUnaVez==true )
	     {
	       GetComponent<Camera>().ResetWorldToCameraMatrix ();
		
		   GetComponent<Camera>().ResetProjectionMatrix ();
		   // Scaling the projection's x by -1 mirrors the image horizontally. The matrices are
		   // reset first, so the flip starts from the default projection and never stacks on an
		   // earlier flip.
		   GetComponent<Camera>().projectionMatrix = GetComponent<Camera>().projectionMatrix * Matrix4x4.Scale (new Vector3 (-1, 1, 1));
		   SoloUnaVez=false;
		   //realizar la invercion de los carteles dentro de la funcion inversion de camaras
		   InvertirCarteles();
		 }
	}

    public void OnPreRender()
    {
        // The mirror reverses triangle winding, so front faces would be culled as back faces.
        // Culling is inverted only while this camera renders.
        if (Direccion == 0 && NumeroDeJugadores == 2)
            GL.invertCulling = true;
    }

    public void OnPostRender()
    {
        // Culling is restored after this camera renders so that other cameras draw with normal
        // culling.
        if (Direccion == 0 && NumeroDeJugadores == 2)
            GL.invertCulling = false;
    }
	
	//funcion que nos invertira el plano texture de los carteles y esecenarios y que se debera de ejecutar en el instante de la invercion de la camara
	public void InvertirCarteles()
    {  
	
	 
	// The -180 is the sign's y angle in degrees, a half turn; the x and z angles keep the sign's
	// current values.
	int Cartel25InvertidorX =-180;
 	//transformar una posicion en un eje de cordenadas mediate y quaterno para realizar un giro u invertir algo en concreto como en este caso sera el cartel que representa una superficie en la que el jugador Player estara en medio de esta
       	Cartel25.transform.eulerAngles  = new Vector3(Cartel25.transform.eulerAngles.x,Cartel25InvertidorX,Cartel25.transform.eulerAngles.z); 
	
	int Cartel50InvertidorX =-180;
      	Cartel50.transform.eulerAngles  = new Vector3(Cartel50.transform.eulerAngles.x,Cartel50InvertidorX,Cartel50.transform.eulerAngles.z);
		
	int Cartel100InvertidorX =-180;
 	//transformar una posicion en un eje de cordenadas mediate y quaterno para realizar un giro u invertir algo en concreto como en este caso sera el cartel que representa una superficie en la que el jugador Player estara en medio de esta
       	Cartel100.transform.eulerAngles  = new Vector3(Cartel100.transform.eulerAngles.x,Cartel100InvertidorX,Cartel100.transform.eulerAngles.z); 
            
	int Cartel150InvertidorX =-180;
      	Cartel150.transform.eulerAngles  = new Vector3(Cartel150.transform.eulerAngles.x,Cartel150InvertidorX,Cartel150.transform.eulerAngles.z);
		
	int Cartel200InvertidorX =-180;
      	Cartel200.transform.eulerAngles  = new Vector3(Cartel200.transform.eulerAngles.x,Cartel200InvertidorX,Cartel200.transform.eulerAngles.z);
		
	int Cartel250InvertidorX =-180;
 	//transformar una posicion en un eje de cordenadas mediate y quaterno para realizar un giro u invertir algo en concreto como en este caso sera el cartel que representa una superficie en la que el jugador Player estara en medio de esta
       	Cartel250.transform.eulerAngles  = new Vector3(Cartel250.transform.eulerAngles.x,Cartel250InvertidorX,Cartel250.transform.eulerAngles.z); 
            
	int Cartel300InvertidorX =-180;
      	Cartel300.transform.eulerAngles  = new Vector3(Cartel300.transform.eulerAngles.x,Cartel300InvertidorX,Cartel300.transform.eulerAngles.z);
		
	int Cartel350InvertidorX =-180;
      	Cartel350.transform.eulerAngles  = new Vector3(Cartel350.transform.eulerAngles.x,Cartel350InvertidorX,Cartel350.transform.eulerAngles.z);
			
	int Cartel400InvertidorX =-180;
      	Cartel400.transform.eulerAngles  = new Vector3(Cartel400.transform.eulerAngles.x,Cartel400InvertidorX,Cartel400.transform.eulerAngles.z);
	}

public void InicializarCarteles()
    {
	  // Writing 0 into the y component keeps x, z and w as they are. This is the starting
	  // orientation that InvertirCarteles later overwrites. Every sign must be assigned here,
	  // because this method and InvertirCarteles do not check for null.
	  int Cartel25InvertidorX =0;
	//transformar una posicion en un eje de cordenadas mediate y quaterno para realizar un giro u invertir algo en concreto como en este caso sera el cartel que representa una superficie en la que el jugador Player estara en medio de esta
       	Cartel25.transform.rotation  = new Quaternion(Cartel25.transform.rotation.x,Cartel25InvertidorX,Cartel25.transform.rotation.z, Cartel25.transform.rotation.w); 
            
	int Cartel50InvertidorX =0;
      	Cartel50.transform.rotation  = new Quaternion(Cartel50.transform.rotation.x,Cartel50InvertidorX,Cartel50.transform.rotation.z, Cartel50.transform.rotation.w);
		
	int Cartel100InvertidorX =0;
      	Cartel100.transform.rotation  = new Quaternion(Cartel100.transform.rotation.x,Cartel100InvertidorX,Cartel100.transform.rotation.z, Cartel100.transform.rotation.w);
		
	int Cartel150InvertidorX =0;
 	//transformar una posicion en un eje de cordenadas mediate y quaterno para realizar un giro u invertir algo en concreto como en este caso sera el cartel que representa una superficie en la que el jugador Player estara en medio de esta
       	Cartel150.transform.rotation  = new Quaternion(Cartel150.transform.rotation.x,Cartel150InvertidorX,Cartel150.transform.rotation.z, Cartel150.transform.rotation.w); 
            
	int Cartel200InvertidorX =0;
      	Cartel200.transform.rotation  = new Quaternion(Cartel200.transform.rotation.x,Cartel200InvertidorX,Cartel200.transform.rotation.z, Cartel200.transform.rotation.w);
		
	int Cartel250InvertidorX =0;
      	Cartel250.transform.rotation  = new Quaternion(Cartel250.transform.rotation.x,Cartel250InvertidorX,Cartel250.transform.rotation.z, Cartel250.transform.rotation.w);
		
	int Cartel300InvertidorX =0;
      	Cartel300.transform.rotation  = new Quaternion(Cartel300.transform.rotation.x,Cartel300InvertidorX,Cartel300.transform.rotation.z, Cartel300.transform.rotation.w);
		
	int Cartel350InvertidorX =0;
 	//transformar una posicion en un eje de cordenadas mediate y quaterno para realizar un giro u invertir algo en concreto como en este caso sera el cartel que representa una superficie en la que el jugador Player estara en medio de esta
       	Cartel350.transform.rotation  = new Quaternion(Cartel350.transform.rotation.x,Cartel350InvertidorX,Cartel350.transform.rotation.z, Cartel350.transform.rotation.w);    
		
	int Cartel400InvertidorX =0;
      	Cartel400.transform.rotation  = new Quaternion(Cartel400.transform.rotation.x,Cartel400InvertidorX,Cartel400.transform.rotation.z, Cartel400.transform.rotation.w);
	}
	
  /// <summary>
  /// Each sign is skipped when unassigned, but an assigned sign must have a Rigidbody. Once
  /// kinematic, physics no longer moves it, though setting its transform still works.
  /// </summary>
  public void FijarCartelesAlSuelo()
	{
	//fijar los carteles volviendo cinematicos sus rigidbody
	    if (Cartel25 != null) 
				Cartel25.GetComponent<Rigidbody>().isKinematic=true;    
	    if (Cartel50 != null) 
				Cartel50.GetComponent<Rigidbody>().isKinematic=true;
	    if (Cartel100 != null) 
				Cartel100.GetComponent<Rigidbody>().isKinematic=true;
	    if (Cartel150 != null) 
				Cartel150.GetComponent<Rigidbody>().isKinematic=true;
		if (Cartel200 != null) 
				Cartel200.GetComponent<Rigidbody>().isKinematic=true;
	    if (Cartel250 != null) 
				Cartel250.GetComponent<Rigidbody>().isKinematic=true;
	    if (Cartel300 != null) 
				Cartel300.GetComponent<Rigidbody>().isKinematic=true;
	    if (Cartel350 != null) 
				Cartel350.GetComponent<Rigidbody>().isKinematic=true;
	    if (Cartel400 != null) 
				Cartel400.GetComponent<Rigidbody>().isKinematic=true;  
	}					  
					  
	
} 
