using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Inventario del pionero: lo que ObjetoInteractivo recoge y InteractividadCuerda gasta.
/// Se conserva entre escenas.
/// </summary>
public class InventarioManager : MonoBehaviour {
	public static InventarioManager instance { get; set; }
	public List<ObjetoInventario> inventario = new List<ObjetoInventario> ();
	public BaseDeDatos baseDatos;

	void Awake () {
		DontDestroyOnLoad(gameObject);
		instance = this;
	}

	public void AgregarAlgoAlInventario(int id, int cantidad, string nombre){
		ObjetoInventario objeto = inventario.Find (o => o.name == nombre);
		if (objeto != null) {
			objeto.cantidad += cantidad;
		} else {
			inventario.Add (new ObjetoInventario { name = nombre, cantidad = cantidad });
		}
	}

	/// <summary>
	/// El objeto que llega a 0 sale de la lista.
	/// </summary>
	public void EleminarAlgoDelInventario(int id, int cantidad, string nombre){
		ObjetoInventario objeto = inventario.Find (o => o.name == nombre);
		objeto.cantidad -= cantidad;
		if (objeto.cantidad <= 0) {
			inventario.Remove (objeto);
		}
	}
}

[System.Serializable]
public class ObjetoInventario {
	public string name;
	public int cantidad;
}

/// <summary>
/// Base de datos de objetos: baseDatos[id] es el objeto id.
/// </summary>
[System.Serializable]
public class BaseDeDatos {
	public List<ObjetoInventario> baseDatos = new List<ObjetoInventario> ();
}
