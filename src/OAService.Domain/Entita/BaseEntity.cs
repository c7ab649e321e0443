/*
 * Shared entity fields: a Guid key, creation and nullable modification timestamps, nullable
 * creator and modifier user ids (both virtual), and a boolean Eliminato.
 */
using System;

namespace OAService.Domain.Entita;

public class BaseEntity
{

    public Guid Id { get; set; }

    public DateTime DataCreazione { get; set; }

    public DateTime? DataModifica { get; set; }

    public virtual Guid? IdUtenteCreazione { get; set; }

    public virtual Guid? IdUtenteModifica { get; set; }

    public bool Eliminato { get; set; }

    
}
