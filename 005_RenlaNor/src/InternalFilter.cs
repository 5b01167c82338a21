/*
 * Holds the description of one filter: a database field, an XML field, a table, a numeric type and
 * a tag, all set once through inicializar.
 */
using System;

namespace RenlaNor {
   public class InternalFilter {

      // Constantes para determinar el tipo de datos del valor del filtro
      public static readonly int TypeFieldInteger = 0;
      public static readonly int TypeFieldString = 1;
      public static readonly int TypeFieldDate = 2;

      // Constantes para determinar el tipo de filtro a emplear
      public static readonly int TypeFilterEqual = 0;
      public static readonly int TypeFilterGreaterThan = 1;
      public static readonly int TypeFilterSmallerThan = 2;
      public static readonly int TypeFilterGreaterOrEqualThan = 3;

      /// <summary>
      /// The field-type constants and the filter-type constants share the values 0 to 2, so a bare
      /// int does not show which set it came from.
      /// </summary>
      public static readonly int TypeFilterInclude = 4;


      private String _field_db;
      private String _field_xml;
      private String _table;
      private int _type;
      private string _tag;

      /// <summary>
      /// Without a tag argument the tag is stored as an empty string, not null.
      /// </summary>
      public InternalFilter(String field_db, String field_xml, String table, int type) {
         inicializar(field_db, field_xml, table, type, "");
      }
      public InternalFilter(String field_db, String field_xml, String table, int type, String tag) {
         inicializar(field_db, field_xml, table, type, tag);
      }

      private void inicializar(String field_db, String field_xml, String table, int type, String tag) {
         _field_db = field_db;
         _field_xml = field_xml;
         _table = table;
         _type = type;
         _tag = tag;
      }
   }
}
