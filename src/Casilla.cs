/*
 * A board square chooses in Start which token-layout table from Posiciones_y_Tablas it uses and
 * which renderer it shows, both according to its type, and it keeps the list of tokens standing on
 * it. Get_Destino turns either a token's arrival or an existing slot order into a world position
 * on the square; on arrival it also adds the token and asks the earlier tokens to re-place
 * themselves. Remove_Ficha drops a token by id and re-places the rest, except on Start and End
 * squares.
 */
using System.Collections.Generic ;
using UnityEngine;

public class Casilla : MonoBehaviour {

	public GameControler gc;

	public enum Tipo_Casilla{
		Topic = 0 ,
		Challenge = 1 ,
		Question = 2 ,
		Reflection = 3 ,
		Choose = 4 ,
		Start = 5 ,
		End = 6
	}
	public Tipo_Casilla tipo_casilla ;
	public int id_casilla ;

	public Tablero tablero ;

	/// <summary>
	/// Indexed first by how many tokens are on the square and then by the slot; entries are
	/// fractions of the square's scale, measured from its lower-left corner.
	/// </summary>
	private List<Vector2> [] posiciones_ficha ;

	public List<Ficha> fichas ;

	public BoxCollider Collider ;
	public MeshRenderer Marco_Start ;
	public MeshRenderer Choose_Model;
	public MeshRenderer Ficha_Renderer ;

	// Use this for initialization
	void Awake () {
		gc = GameObject.Find("GameControler").GetComponent<GameControler>();
		Choose_Model = transform.Find("Choice_Model").GetComponent<MeshRenderer>();
		Marco_Start = transform.Find("Marco").GetComponent<MeshRenderer>();
		Ficha_Renderer = GetComponent<MeshRenderer>();

		Choose_Model.enabled = false ;
		Marco_Start.enabled = false ;	
		Ficha_Renderer.enabled = false ;
	}
	
	public void New_Game(){
		fichas.Clear();
	}
	// Use this for initialization
	void Start () 
	{
		tablero = gc.tablero ;
		if( tipo_casilla == Tipo_Casilla.Start ) 
		{
			// Cogemos la posicion de ficha inicial
			posiciones_ficha = Posiciones_y_Tablas.posiciones_ficha_start;
			Marco_Start.enabled = true ;

		} else if ( tipo_casilla == Tipo_Casilla.End )
		{
			posiciones_ficha = Posiciones_y_Tablas.posiciones_ficha_end;
			Marco_Start.enabled = true ;
		}else if( tipo_casilla == Tipo_Casilla.Choose ) 
		{
			posiciones_ficha = Posiciones_y_Tablas.posiciones_ficha;
			Choose_Model.enabled = true ;

		} else 
		{
			Ficha_Renderer.enabled = true ;
			posiciones_ficha = Posiciones_y_Tablas.posiciones_ficha;
			// Cogemos la posicion de ficha Normal
		}
		
		fichas = new List<Ficha>() ;
		
	}	
	/// Este metodo devolvera la posicion a la que debera ir una ficha en concreto			
	public 	Vector3 Get_Destino( int casilla_destino , Ficha ficha , int orden )
	{
		Vector3 destino ;
		// A token passing through to another square is aimed at this square's centre, in front at
		// z -1.
		if( casilla_destino != id_casilla ){
			destino = new Vector3( transform.position.x , transform.position.y , -1f ) ;
		}else{
			// orden -1 marks the token arriving here: it is added, and every earlier token except
			// the newest is told to re-place itself for the new count.
			if ( orden == -1 ){
				Add_Ficha( ficha ) ;
				Recolocar_Fichas( 1 ) ;
			}
			
			if ( fichas.Count == 0 ){
				destino = new Vector3( transform.position.x , transform.position.y , -1f ) ;
			}else{
				// For example, x 10, scale 2 and a table x of 0.25 give 10 - 1 + 0.5 = 9.5; the
				// arriving token sits at z -1 and re-placed tokens sit at -0.5.
				destino = new Vector3 ( transform.position.x - transform.localScale.x /2 + posiciones_ficha[ fichas.Count ][ orden == -1 ? fichas.Count-1 : orden ].x * transform.localScale.x , transform.position.y - transform.localScale.y /2 + posiciones_ficha[ fichas.Count ][ orden == -1 ? fichas.Count-1 : orden ].y * transform.localScale.y , orden == -1 ? -1f : -0.5f ) ;
			}
		}
		return destino;
	}	
	private void Recolocar_Fichas( int nueva )
	{
		// The last nueva entries are skipped, and each remaining token receives its list index as
		// its new slot order.
		for( int i = 0 ; i < fichas.Count - nueva ; i++ )
		{
			fichas[ i ].Init_Recolocar( i ) ;
		}
	}
	public void Add_Ficha( Ficha ficha )
	{
		fichas.Add( ficha ) ;
	}
	public void Remove_Ficha( Ficha ficha )
	{		
		for( int i = 0 ; i < fichas.Count ; i ++ ){
			if( ficha.id == fichas[ i ].id ){
				fichas.RemoveAt( i ) ;
			}
		}
		// Start and End squares keep their tokens in place when one leaves.
		if ( tipo_casilla != Tipo_Casilla.Start && tipo_casilla != Tipo_Casilla.End ){
			Recolocar_Fichas( 0 ) ;
		}
	}
	
	public void SetMaterial( Material mat ){
		GetComponent<Renderer>().material = mat ;
	}
}
