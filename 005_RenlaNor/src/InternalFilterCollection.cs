/*
 * Keeps InternalFilter objects in a list created at construction. add appends them in call order
 * and silently skips null.
 */
using System.Collections.Generic;

namespace RenlaNor {
   public class InternalFilterCollection {
      private List<InternalFilter> _filters;

      public InternalFilterCollection() { 
         inicializar();
      }

      private void inicializar() {
         _filters = new List<InternalFilter>();
      }

      public void add(InternalFilter f) {
         if (f != null)
            _filters.Add(f);
      }
   }
}
