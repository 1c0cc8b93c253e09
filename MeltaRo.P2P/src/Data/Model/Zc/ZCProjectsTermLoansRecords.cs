/*
 * Pairs one project with a list of record entries, as a plain holder with settable properties and
 * no logic.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MeltaRo.P2P.Data.Model.Zc
{
    public class ZCProjectsTermLoansRecords
    {
        public ZCProjects ZCProject { get; set; }
        public List<TermLoansRecord> TermLoansRecord { get; set; }
    }
}
