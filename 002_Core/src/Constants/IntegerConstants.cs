namespace Core.Constants {
	/// <summary>
	/// Clase con las constantes numéricas.
	/// </summary>
	public sealed class IntegerConstants {
		
		/// <summary>
		/// Obtiene el valor numérico de la conversión de un MegaByte a bytes.
		/// </summary>
		/// <returns>1048576</returns>
		public const int MegaByteSize = 1048576;
	}
}
