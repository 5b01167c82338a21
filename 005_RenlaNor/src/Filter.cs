/*
 * Immutable name and value pair: the constructor stores both through inicializar, and the
 * read-only properties return them unchanged, null included.
 */
using System;

namespace RenlaNor {
   public class Filter {
      private String _filter_name;
      private String _filter_value;

      public String Name {
         get { return _filter_name; }
      }
      public String Value {
         get { return _filter_value; }
      }

      public Filter(String name, String value) {
         inicializar(name, value);
      }

      private void inicializar(String name, String value) {
         _filter_name = name;
         _filter_value = value;
      }
   }
}
