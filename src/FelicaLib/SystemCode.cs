/*
 * Enumerates card system codes; several member names share one numeric value.
 */
namespace FelicaLib
{
    enum SystemCode
    {
        Common = 0xFE00,
        Suica = 0x0003,
        Cyberne = 0x0003,
        Edy = 0xFE00,

        Any = 0xFFFF,
    }
}
