namespace Core.Constants {
	/// <summary>
	/// Clase con las constantes booleanas.
	/// </summary>
	public class BooleanConstants {

		/// <summary>
		/// Constructor.
		/// </summary>
		public BooleanConstants() { }

		/// <summary>
		/// Obtiene el valor booleano de Verdadero
		/// </summary>
		/// <returns>Verdadero</returns>
		public static bool True { get; } = true;

		/// <summary>
		/// Obtiene el valor booleano de Falso
		/// </summary>
		/// <returns>Falso</returns>
		public static bool False { get; } = false;
	}
}
