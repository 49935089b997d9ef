/*
 * Declares a contract for objects exposing a settable data source and data member.
 */
using System;

namespace Infragistics.UltraChart.Design
{
    public interface IPropPack
    {
        Object DataSource { get; set; }
        String DataMember { get; set; }
    }
}
