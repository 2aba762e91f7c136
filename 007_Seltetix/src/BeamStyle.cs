namespace Seltetix
{
    /// <summary>
    /// 梁类型. Ten kinds: five that GetBeamStyle gives (KZL, L, WKL, LL, KL) and five foundation
    /// kinds that Extract18 gives (JL, JCL, JLL, CTL, TJL). Settings and beam files store the
    /// member by name, so every name the parts use is kept as an alias of its kind.
    /// </summary>
    public enum BeamStyle
    {
        KL, WKL, KZL, L, LL, JL, JCL, JLL, CTL, TJL,
        // 框架梁: default setting and the first beam type in the editor's list.
        FrameConcrete = KL, jinlin = KL, Mid_One = KL,
        // 屋面框架梁 and 框支梁: top bars always hook at an end support.
        RoofConcrete = WKL, 无为 = WKL, Right_Mid = WKL,
        PrestressedConcreteSingle = KZL, 回 = KZL, Mid_Right = KZL,
        // 非框架梁: non-seismic anchorage, ln/5 extension, L bottom anchorage.
        GeneralConcrete = L, Joist = L, U = L, 二级梁 = L, 宏梁 = L, Left_Mid = L,
        // 连梁: anchorage of at least 600, stirrups over the anchorage at the top.
        CouplingConcrete = LL, 悬挑梁 = LL, Mid_Left = LL,
        // Foundation kinds, in the order of the editor's foundation list I, N, P, Q, R.
        I = JL,
        PrestressedConcreteDouble = JCL, 集磕 = JCL, N = JCL,
        // 基础联系梁: a foundation beam that is anchored like an ordinary beam.
        LightConcrete = JLL, Special = JLL, D = JLL, P = JLL,
        CombinedConcreteSingle = CTL, 塞撑 = CTL, Q = CTL,
        R = TJL
    }
}
