/*
 * Sale types for a scale item, sent to the native library as their member names.
 */
namespace Cybevia.CargaBalanca.Interop {
  public enum TipoBalancaEnum {
    tpvPeso,
    tpvUnidade,
    tpvEAN13
  }
}
