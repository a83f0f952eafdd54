/*
 * Checks that pract_guardar_auditoria adds one AACTIVIDAD row in the AFPrivado store per call,
 * with execute and with executeSubmit.
 */
using GeneXus.Procedure;
using GeneXus.Programs;
using Xunit;

public class AuditTests
{
   /// <summary>
   /// Joins the auditor's rows in AACTID order, with the date shown as t when set, e.g. auditor|Ana
   /// Auditora|pgm|programa|uno|t.
   /// </summary>
   static string Rows( ) => (string)Db.Scalar("AFPrivado",
      "SELECT string_agg(concat_ws('|', AACTUSU, AACTUSUNOM, AACTPGMNOM, AACTPGMDES, AACTDES, AACTFECHA IS NOT NULL), ', ' ORDER BY AACTID) FROM AACTIVIDAD WHERE AACTUSU = $1", "auditor");

   [Fact]
   public void ExecuteAndExecuteSubmitEachWriteOneRow( )
   {
      // Clears earlier runs so only this test's rows count.
      Db.Scalar("AFPrivado", "DELETE FROM AACTIVIDAD WHERE AACTUSU = $1", "auditor");
      var context = Db.Context();
      new pract_guardar_auditoria(context).execute("auditor", "Ana Auditora", "pgm", "programa", "uno");
      Assert.Equal("auditor|Ana Auditora|pgm|programa|uno|t", Rows());

      new pract_guardar_auditoria(context).executeSubmit("auditor", "Ana Auditora", "pgm", "programa", "dos");
      GXProcedure.WaitForQueuedWork();
      Assert.Equal("auditor|Ana Auditora|pgm|programa|uno|t, auditor|Ana Auditora|pgm|programa|dos|t", Rows());
   }
}
