/*
 * Extends Comp with one field naming its EtcType.
 */
using UnityEngine;
using UnityEngine.UI;
public class EtcComp : Comp
{
    public EtcType m_EtcType;
}
