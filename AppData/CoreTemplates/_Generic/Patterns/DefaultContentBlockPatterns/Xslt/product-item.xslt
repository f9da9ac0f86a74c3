<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
	<xsl:template match="product-item">
		<div class="product">
			<h3><xsl:value-of select="name"/></h3>
			<div class="price"><xsl:value-of select="price"/></div>
		</div>
	</xsl:template>
</xsl:stylesheet>
