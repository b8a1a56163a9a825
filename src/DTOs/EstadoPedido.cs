/*
 * Numeric request states; callers cast them to int.
 */
namespace PedidosJustificacaoFaltas.DTOs {

    public enum EstadoPedido {
        Processado = 1,
        Pendente = 2
    }
}
