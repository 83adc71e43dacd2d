$(function () {
    var l = abp.localization.getResource('Production');
    production.list({
        url: '/api/production/components',
        columns: production.componentColumns,
        actions: [{ text: l('ProductionComponentQRCode'), url: '/Production/Components/QRCode/DetailModal' }]
    });
});
