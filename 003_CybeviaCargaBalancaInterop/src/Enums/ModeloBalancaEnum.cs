/*
 * Supported scale models; the member name itself is sent as text during native initialization.
 */
namespace Cybevia.CargaBalanca.Interop.Enums
{
  public enum ModeloBalancaEnum
  {
    modFilizola,
    modToledo,
    modToledoMGV5,
    modUrano,
    modUranoS
  }
}
