$(function () {
    var l = abp.localization.getResource('Production');
    production.list({
        url: '/api/production/pouring-order-records',
        columns: production.recordColumns,
        actions: [{ text: l('Edit'), url: '/Production/PouringOrders/ProductionPouringOrderRecord/EditModal' }]
    });
});
