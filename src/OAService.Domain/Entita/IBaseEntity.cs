/*
 * Declares read-write properties matching BaseEntity's six: Guid Id, two timestamps, two nullable
 * user ids, Eliminato.
 */
using System;

namespace OAService.Domain.Entita;

public interface IBaseEntity
{
    Guid Id { get; set; }
    DateTime DataCreazione { get; set; }
    DateTime? DataModifica { get; set; }
    Guid? IdUtenteCreazione { get; set; }
    Guid? IdUtenteModifica { get; set; }
    bool Eliminato { get; set; }
}
