namespace RenlaNor {
   /// <summary>
   /// Esta clase contiene los datos de una geolocalización en el servidor de geocodificación Google
   /// </summary>
   public class GeoLocalizacion {

      /// <summary>
      /// Código numérico de la respuesta dada por el servidor de geocodificación de Google
      /// </summary>
      public int CodRespuesta { get; set; }

      /// <summary>
      /// Descripción de la respuesta dada por el servidor de geocodificación de Google
      /// </summary>
      public string CodRespuestaStr { get; set; }

      /// <summary>
      /// Código númerico de precisión de la geolocalización
      /// </summary>
      public int CodPrecision { get; set; }

      /// <summary>
      /// Precisión de la Geolocalización
      /// </summary>
      public string CodPrecisionStr { get; set; }

      /// <summary>
      /// Latitud de la ubicación geográfica
      /// </summary>
      public decimal Latitud { get; set; }

      /// <summary>
      /// Longitud de la ubicación geográfica
      /// </summary>
      public decimal Longitud { get; set; }
   }
}
